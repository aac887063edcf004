/*
 * Holds the lower-case label of the language configuration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class LanguageConfiguration
{
    public static string LanguageConfiguration_ => "language configuration";
}
