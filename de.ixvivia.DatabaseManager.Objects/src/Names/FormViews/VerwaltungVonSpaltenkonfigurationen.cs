/*
 * Supplies one form view's text as a static string.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonSpaltenkonfigurationen
{

    /// <summary>
    /// The text holds brackets, spaces and an arrow, so unlike the attribute keys it cannot equal
    /// any identifier.
    /// </summary>
    public static string AdministratorVerwaltungVonSpaltenkonfigurationenAdministrationOfColumnConfiguration => "[Administrator] Verwaltung von Spaltenkonfigurationen => administration of column configuration";

}
