/*
 * Returns one caption prefixed [Entwicklung], so no underscore suffix is needed.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonLösungen
    {
        public static string EntwicklungVerwaltungVonLösungen => "[Entwicklung] Verwaltung von Lösungen";
    }
}
