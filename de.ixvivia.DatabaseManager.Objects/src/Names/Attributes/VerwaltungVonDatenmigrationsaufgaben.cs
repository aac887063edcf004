/*
 * Supplies string keys, each literal equal to its identifier. After SortKey and Owner, only
 * Datenmigrationsaufgaben is added.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class VerwaltungVonDatenmigrationsaufgaben
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string Datenmigrationsaufgaben => "Datenmigrationsaufgaben";

}
