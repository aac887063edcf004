/*
 * Single literal title; the underscore keeps the member name distinct from the class name.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ParameterForFolder
    {
        public static string ParameterForFolder_ => "parameter for folder";
    }
}
