/*
 * Holds the lower-case label of the table view form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class TableView
{
    public static string TableView_ => "table view";
}
