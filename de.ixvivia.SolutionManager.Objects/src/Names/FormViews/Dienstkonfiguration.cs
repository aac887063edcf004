/*
 * Holds a single caption; the underscore keeps the member name distinct from the class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Dienstkonfiguration
    {
        public static string Dienstkonfiguration_ => "Dienstkonfiguration";
    }
}
