/*
 * Fixed title "service"; the underscore is needed because a member cannot be named Service here.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class Service
    {
        public static string Service_ => "service";
    }
}
