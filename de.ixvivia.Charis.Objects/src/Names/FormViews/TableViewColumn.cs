/*
 * Returns the literal "table view column" on every read.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class TableViewColumn
    {
        public static string TableViewColumn_ => "table view column";
    }
}
