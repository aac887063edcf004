/*
 * Supplies one fixed name: a bracketed prefix, then two labels joined by " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class User
{
    public static string AdministratorBenutzerCoreBenutzer { get; } = "[Administrator] Benutzer (Core) => Benutzer";
}
