using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of an application type record, with the same common fields as the other tables.
/// </summary>
public static class ApplicationType
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    /// <summary>
    /// The value is the literal field name TemplateProjectGuid and must match the name used by data
    /// access.
    /// </summary>
    public static String TemplateProjectGuid { get { return "TemplateProjectGuid"; } }
}
