/*
 * Returns a single form view string made of two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class AdministrationOfPrivileges
    {
        public static string VerwaltungVonBerechtigungenCoreVerwaltungVonBerechtigungen => "Verwaltung von Berechtigungen (Core) => Verwaltung von Berechtigungen";
    }
}
