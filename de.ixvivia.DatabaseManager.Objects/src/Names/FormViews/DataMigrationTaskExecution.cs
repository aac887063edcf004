/*
 * Supplies one fixed name string as a read-only static property.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class DataMigrationTaskExecution
{
    public static string Datenmigrationsaufgabenausführung { get; } = "Datenmigrationsaufgabenausführung";
}
