/*
 * Returns one caption containing ä; the underscore avoids clashing with the class name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Entität
    {
        public static string Entität_ => "Entität";
    }
}
