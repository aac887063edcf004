/*
 * Returns the literal title "language"; the underscore avoids the class-name clash.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class Language
    {
        public static string Language_ => "language";
    }
}
