/*
 * Returns one caption with spaces and ü; the underscore prevents a clash with the class name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class VerwaltungVonDatenmigrationsaufgabenausführungen
    {
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen_ => "Verwaltung von Datenmigrationsaufgabenausführungen";
    }
}
