/*
 * Returns one caption with spaces and ö; the underscore keeps the member distinct from the class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class PersönlicheEinstellungenSolutionManager
    {
        public static string PersönlicheEinstellungenSolutionManager_ => "Persönliche Einstellungen SolutionManager";
    }
}
