using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a document template record.
/// </summary>
public static class DocumentTemplate
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Entity { get { return "Entity"; } }
    public static String Name { get { return "Name"; } }
    public static String HtmlTemplate { get { return "HtmlTemplate"; } }
}
