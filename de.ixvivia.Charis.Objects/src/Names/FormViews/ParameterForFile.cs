/*
 * Fixed title string "parameter for file", read-only and stateless.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ParameterForFile
    {
        public static string ParameterForFile_ => "parameter for file";
    }
}
