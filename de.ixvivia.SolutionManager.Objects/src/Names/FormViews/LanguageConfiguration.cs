/*
 * Returns one form view string: an [Administrator] prefix, then two captions separated by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class LanguageConfiguration
    {
        public static string AdministratorKonfigurationSprachenCoreLanguageConfiguration => "[Administrator] Konfiguration Sprachen (Core) => language configuration";
    }
}
