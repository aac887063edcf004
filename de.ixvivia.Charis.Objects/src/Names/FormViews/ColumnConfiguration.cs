/*
 * Literal title for column configuration: the class name as spaced lowercase words.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class ColumnConfiguration
    {
        public static string ColumnConfiguration_ => "column configuration";
    }
}
