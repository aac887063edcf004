/*
 * Returns one [Administrator]-prefixed string whose two captions are joined by " => "; the
 * property name concatenates every word.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonSpaltenkonfigurationen
    {
        public static string AdministratorVerwaltungVonSpaltenkonfigurationenAdministrationOfColumnConfiguration => "[Administrator] Verwaltung von Spaltenkonfigurationen => administration of column configuration";
    }
}
