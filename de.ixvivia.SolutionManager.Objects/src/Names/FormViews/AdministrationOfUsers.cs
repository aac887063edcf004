/*
 * Returns one form view string: an [Administrator] prefix and two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class AdministrationOfUsers
    {
        public static string AdministratorVerwaltungVonBenutzerCoreVerwaltungVonBenutzer => "[Administrator] Verwaltung von Benutzer (Core) => Verwaltung von Benutzer";
    }
}
