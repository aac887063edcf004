/*
 * Supplies one fixed name string as a read-only static property.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class DataMigrationTask
{
    public static string Datenmigrationsaufgabe { get; } = "Datenmigrationsaufgabe";
}
