/*
 * Supplies string keys whose literals equal their identifiers. The ü is kept in the class name and
 * its last key, though the file name spells it as an underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class VerwaltungVonDatenmigrationsaufgabenausführungen
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string Datenmigrationsaufgabenausführungen => "Datenmigrationsaufgabenausführungen";

}
