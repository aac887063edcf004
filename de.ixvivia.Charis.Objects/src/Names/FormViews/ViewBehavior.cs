/*
 * Single constant title "view behavior" for its form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ViewBehavior
    {
        public static string ViewBehavior_ => "view behavior";
    }
}
