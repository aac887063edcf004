/*
 * Returns one caption; the underscore avoids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Anwendungstyp
    {
        public static string Anwendungstyp_ => "Anwendungstyp";
    }
}
