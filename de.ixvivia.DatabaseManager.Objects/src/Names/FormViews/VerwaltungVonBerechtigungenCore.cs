/*
 * Supplies one fixed name: a bracketed prefix, then two labels joined by " => " around them.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonBerechtigungenCore
{
    public static string AdministratorVerwaltungVonBerechtigungenCoreAdministrationOfPrivileges { get; } = "[Administrator] Verwaltung von Berechtigungen (Core) => administration of privileges";
}
