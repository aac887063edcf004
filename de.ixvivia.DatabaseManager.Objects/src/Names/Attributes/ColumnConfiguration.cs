/*
 * Supplies one string key per ColumnConfiguration property. Each key equals the property
 * identifier rather than its CSV header, so "Id" here pairs with the header "ID".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class ColumnConfiguration
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string UserLoid => "UserLoid";

    public static string TableLoid => "TableLoid";

    /// <summary>
    /// The lowercase n matches the record's Fieldname property exactly.
    /// </summary>
    public static string Fieldname => "Fieldname";

    public static string Width => "Width";

    public static string UserName => "UserName";

    public static string EntityNameOfTableView => "EntityNameOfTableView";

    public static string TableViewName => "TableViewName";

}
