/*
 * Holds a single administrator-prefixed title, named AdministratorLanguageConfiguration.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class LanguageConfiguration
    {
        public static string AdministratorLanguageConfiguration => "[Administrator] language configuration";
    }
}
