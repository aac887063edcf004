/*
 * The underscore suffix is needed because a member cannot share its enclosing class's name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Datenbank
    {
        public static string Datenbank_ => "Datenbank";
    }
}
