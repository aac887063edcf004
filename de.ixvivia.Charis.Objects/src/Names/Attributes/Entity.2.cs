using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class Entity
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String NameForPlural { get { return "NameForPlural"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    public static String DatabaseTableName { get { return "DatabaseTableName"; } }
    public static String Comment { get { return "Comment"; } }
    public static String ModelData { get { return "ModelData"; } }
    public static String CopyModelData { get { return "CopyModelData"; } }
    public static String Hidden { get { return "Hidden"; } }
    /// <summary>
    /// Inside this class the bare name Attributes refers to this property rather than the namespace
    /// segment, so reaching a sibling class from here needs the full namespace path.
    /// </summary>
    public static String Attributes { get { return "Attributes"; } }
    public static String FilteredAttributes { get { return "FilteredAttributes"; } }
    public static String IdentifyingAttribute { get { return "IdentifyingAttribute"; } }
    /// <summary>
    /// AttributeSearchString and BehaviorSearchString are separate keys; the class keeps no search
    /// text of its own, only the names.
    /// </summary>
    public static String AttributeSearchString { get { return "AttributeSearchString"; } }
    public static String FilteredAttributesDisplayString { get { return "FilteredAttributesDisplayString"; } }
    public static String Behaviors { get { return "Behaviors"; } }
    public static String FilteredBehaviors { get { return "FilteredBehaviors"; } }
    public static String BehaviorSearchString { get { return "BehaviorSearchString"; } }
    public static String IncludeBehaviorsWithImplementation { get { return "IncludeBehaviorsWithImplementation"; } }
    public static String FilteredBehaviorsDisplayString { get { return "FilteredBehaviorsDisplayString"; } }
    public static String FormViews { get { return "FormViews"; } }
    public static String TableViews { get { return "TableViews"; } }
    public static String ForeColor { get { return "ForeColor"; } }
    public static String BackColor { get { return "BackColor"; } }
    public static String AllowedValuesForIdentifyingAttribute { get { return "AllowedValuesForIdentifyingAttribute"; } }
    public static String SuperClass { get { return "SuperClass"; } }
    /// <summary>
    /// AttributeType.LegacyLoid returns the same text as this key, so the key cannot tell the two
    /// classes apart.
    /// </summary>
    public static String LegacyLoid { get { return "LegacyLoid"; } }
    public static String DocumentTemplates { get { return "DocumentTemplates"; } }
    public static String HtmlTemplate { get { return "HtmlTemplate"; } }
    /// <summary>
    /// This key matches Attribute.ErrorMessageForTechnicalName letter for letter.
    /// </summary>
    public static String ErrorMessageForTechnicalName { get { return "ErrorMessageForTechnicalName"; } }
}
