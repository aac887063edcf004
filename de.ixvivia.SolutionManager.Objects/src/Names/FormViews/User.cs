/*
 * Returns an [Administrator]-prefixed form view string with two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class User
    {
        public static string AdministratorBenutzerCoreBenutzer => "[Administrator] Benutzer (Core) => Benutzer";
    }
}
