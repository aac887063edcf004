/*
 * Single title for the application type form, in lowercase words separated by spaces.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ApplicationType
    {
        public static string ApplicationType_ => "application type";
    }
}
