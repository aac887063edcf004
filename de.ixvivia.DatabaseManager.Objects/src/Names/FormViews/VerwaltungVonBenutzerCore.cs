/*
 * Supplies one fixed name: a bracketed prefix, then two labels joined by " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonBenutzerCore
{
    public static string AdministratorVerwaltungVonBenutzerCoreAdministrationOfUsers { get; } = "[Administrator] Verwaltung von Benutzer (Core) => administration of users";
}
