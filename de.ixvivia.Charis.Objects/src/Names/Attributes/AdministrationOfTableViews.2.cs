using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of the administration record for table views. Each value must match the property
/// name, because bindings and data access look fields up by this text.
/// </summary>
public static class AdministrationOfTableViews
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Owner { get { return "Owner"; } }
    /// <summary>
    /// Names the text field used to filter the listed table views.
    /// </summary>
    public static String SearchString { get { return "SearchString"; } }
    public static String Entity { get { return "Entity"; } }
    public static String UserMessage { get { return "UserMessage"; } }
    public static String TableViews { get { return "TableViews"; } }
}
