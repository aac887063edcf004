/*
 * Supplies one fixed name; C# bars a member named like its class, hence the underscore after it.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonDatenmigrationsaufgabenausführungen
{
    public static string VerwaltungVonDatenmigrationsaufgabenausführungen_ { get; } = "Verwaltung von Datenmigrationsaufgabenausführungen";
}
