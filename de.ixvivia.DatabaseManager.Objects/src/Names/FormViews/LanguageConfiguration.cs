/*
 * Supplies one fixed name: a bracketed prefix, then two labels joined by " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class LanguageConfiguration
{
    public static string AdministratorKonfigurationSprachenCoreLanguageConfiguration { get; } = "[Administrator] Konfiguration Sprachen (Core) => language configuration";
}
