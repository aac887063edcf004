using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AttributeType
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    public static String CodeType { get { return "CodeType"; } }
    public static String DatabaseType { get { return "DatabaseType"; } }
    public static String LegacyLoid { get { return "LegacyLoid"; } }
    public static String Comment { get { return "Comment"; } }
    public static String DefaultFormatString { get { return "DefaultFormatString"; } }
    /// <summary>
    /// The literal keeps this property's spelling letter for letter; renaming the property without
    /// editing the string leaves callers receiving the old text.
    /// </summary>
    public static String DefaultCoulmnWidth { get { return "DefaultCoulmnWidth"; } }
    public static String DefaultLazyLoading { get { return "DefaultLazyLoading"; } }
    public static String WidgetTypes { get { return "WidgetTypes"; } }
}
