/*
 * Returns one form view string made of two captions joined by " => ".
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Privilege
    {
        public static string BerechtigungCoreBerechtigung => "Berechtigung (Core) => Berechtigung";
    }
}
