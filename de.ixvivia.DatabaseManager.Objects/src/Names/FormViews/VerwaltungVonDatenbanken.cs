/*
 * Supplies one fixed name; C# bars a member named like its class, hence the underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonDatenbanken
{
    public static string VerwaltungVonDatenbanken_ { get; } = "Verwaltung von Datenbanken";
}
