/*
 * Supplies one fixed name: a bracketed prefix, then two labels joined by " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class Privilege
{
    public static string AdministratorBerechtigungCoreBerechtigung { get; } = "[Administrator] Berechtigung (Core) => Berechtigung";
}
