/*
 * Holds a single caption; the underscore keeps the member name distinct from the class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Datenbankzugangsdaten
    {
        public static string Datenbankzugangsdaten_ => "Datenbankzugangsdaten";
    }
}
