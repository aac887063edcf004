/*
 * Holds a single caption; the underscore avoids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonAnwendungstypen
    {
        public static string VerwaltungVonAnwendungstypen_ => "Verwaltung von Anwendungstypen";
    }
}
