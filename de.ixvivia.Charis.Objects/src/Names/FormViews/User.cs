/*
 * One title literal; the underscore suffix avoids reusing the class name User.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class User
    {
        public static string User_ => "user";
    }
}
