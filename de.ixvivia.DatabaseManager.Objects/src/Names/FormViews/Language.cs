/*
 * Supplies one fixed name with two labels joined by " => ".
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class Language
{
    public static string SpracheCoreLanguage { get; } = "Sprache (Core) => language";
}
