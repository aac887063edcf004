/*
 * Holds the lower-case label of the table view column form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class TableViewColumn
{
    public static string TableViewColumn_ => "table view column";
}
