/*
 * Holds a single caption; the underscore avoids a member named like its class.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Organisation
    {
        public static string Organisation_ => "Organisation";
    }
}
