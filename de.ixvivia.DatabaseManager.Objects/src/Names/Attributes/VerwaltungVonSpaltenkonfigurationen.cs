/*
 * Supplies string keys, each literal equal to its identifier.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class VerwaltungVonSpaltenkonfigurationen
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string ColumnConfigurations => "ColumnConfigurations";

    /// <summary>
    /// Each Allowed key is followed by a singular key, as AllowedUserNames is by UserName. The
    /// class defines only their text; nothing here links a pair or checks one against the other.
    /// </summary>
    public static string AllowedUserNames => "AllowedUserNames";

    public static string UserName => "UserName";

    public static string AllowedEntityNames => "AllowedEntityNames";

    public static string EntityNameOfTableView => "EntityNameOfTableView";

    public static string AllowedTableViewNames => "AllowedTableViewNames";

    public static string TableViewName => "TableViewName";

    public static string UserMessage => "UserMessage";

}
