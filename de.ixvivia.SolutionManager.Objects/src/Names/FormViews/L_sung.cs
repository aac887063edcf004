/*
 * Returns six form view strings: the bare caption and five that add a sub-caption after " => ",
 * one of them prefixed [Entwicklung]. Only Lösung_ needs an underscore.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Lösung
    {
        public static string Lösung_ => "Lösung";
        public static string LösungKopfdaten => "Lösung => Kopfdaten";
        public static string LösungDetails => "Lösung => Details";
        public static string LösungAnwendungsbereitstellungen => "Lösung => Anwendungsbereitstellungen";
        public static string LösungÜberwachteDienste => "Lösung => Überwachte Dienste";
        public static string EntwicklungLösungVerwendeteLösungen => "[Entwicklung] Lösung => Verwendete Lösungen";
    }
}
