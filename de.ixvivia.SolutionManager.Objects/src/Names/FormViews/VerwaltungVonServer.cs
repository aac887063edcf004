/*
 * Holds a single caption; the underscore avoids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonServer
    {
        public static string VerwaltungVonServer_ => "Verwaltung von Server";
    }
}
