/*
 * Holds the lower-case label of the view behavior form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class ViewBehavior
{
    public static string ViewBehavior_ => "view behavior";
}
