/*
 * Holds one fixed form view caption, returned unchanged on every access.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class AdministrationOfLanguages
    {
        public static string VerwaltungVonSprachenCore => "Verwaltung von Sprachen (Core)";
    }
}
