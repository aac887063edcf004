/*
 * Supplies one fixed name; C# bars a member named like its class, hence the underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonDatenbankinstanzen
{
    public static string VerwaltungVonDatenbankinstanzen_ { get; } = "Verwaltung von Datenbankinstanzen";
}
