/*
 * Returns fixed attribute name strings, each identical to its property name. The namespace is
 * declared file-scoped here, which places every type below it in the same namespace as the
 * block-scoped declarations.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes;

public static class ColumnConfiguration
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string UserLoid => "UserLoid";
    public static string TableLoid => "TableLoid";
    public static string Fieldname => "Fieldname";
    public static string Width => "Width";
    public static string UserName => "UserName";
    public static string EntityNameOfTableView => "EntityNameOfTableView";
    public static string TableViewName => "TableViewName";
}
