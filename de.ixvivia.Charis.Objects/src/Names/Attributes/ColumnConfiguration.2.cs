using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class ColumnConfiguration
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String UserLoid { get { return "UserLoid"; } }
    public static String TableLoid { get { return "TableLoid"; } }
    /// <summary>
    /// The literal is "Fieldname" with a lowercase n, so an ordinal comparison against "FieldName"
    /// fails.
    /// </summary>
    public static String Fieldname { get { return "Fieldname"; } }
    public static String Width { get { return "Width"; } }
    public static String UserName { get { return "UserName"; } }
    public static String EntityNameOfTableView { get { return "EntityNameOfTableView"; } }
    public static String TableViewName { get { return "TableViewName"; } }
}
