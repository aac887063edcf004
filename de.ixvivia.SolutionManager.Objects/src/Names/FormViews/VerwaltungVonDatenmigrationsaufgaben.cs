/*
 * Returns one fixed caption; the underscore suffix avoids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonDatenmigrationsaufgaben
    {
        public static string VerwaltungVonDatenmigrationsaufgaben_ => "Verwaltung von Datenmigrationsaufgaben";
    }
}
