/*
 * Returns one caption starting with Ü; the underscore avoids clashing with the class name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class ÜberwachterDienst
    {
        public static string ÜberwachterDienst_ => "Überwachter Dienst";
    }
}
