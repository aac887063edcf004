/*
 * The literal adds a hyphen and spaces that the identifier drops: "Host-abhängige Einstellungen
 * SolutionManager" becomes HostAbhängigeEinstellungenSolutionManager_.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class HostAbhängigeEinstellungenSolutionManager
    {
        public static string HostAbhängigeEinstellungenSolutionManager_ => "Host-abhängige Einstellungen SolutionManager";
    }
}
