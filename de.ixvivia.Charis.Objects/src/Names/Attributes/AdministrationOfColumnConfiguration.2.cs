/*
 * Holds the attribute names of the column configuration administration object as static
 * properties, each returning a literal equal to its own name. After the six shared keys Id, Loid,
 * CreatedOn, UpdatedOn, SortKey and Owner come names in pairs such as AllowedUserNames and
 * UserName, and likewise for entities and table views, then UserMessage and ColumnConfigurations.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AdministrationOfColumnConfiguration
{
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string AllowedUserNames => "AllowedUserNames";
    public static string UserName => "UserName";
    public static string AllowedEntityNames => "AllowedEntityNames";
    public static string EntityNameOfTableView => "EntityNameOfTableView";
    public static string AllowedTableViewNames => "AllowedTableViewNames";
    public static string TableViewName => "TableViewName";
    public static string UserMessage => "UserMessage";
    public static string ColumnConfigurations => "ColumnConfigurations";
}
