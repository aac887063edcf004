/*
 * Holds a single caption; the underscore avoids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonKunden
    {
        public static string VerwaltungVonKunden_ => "Verwaltung von Kunden";
    }
}
