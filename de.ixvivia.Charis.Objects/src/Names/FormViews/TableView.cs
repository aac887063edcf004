/*
 * Single fixed title string for the table view form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class TableView
    {
        public static string TableView_ => "table view";
    }
}
