/*
 * Supplies one fixed name; C# bars a member named like its class, hence the underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonDatenmigrationsaufgaben
{
    public static string VerwaltungVonDatenmigrationsaufgaben_ { get; } = "Verwaltung von Datenmigrationsaufgaben";
}
