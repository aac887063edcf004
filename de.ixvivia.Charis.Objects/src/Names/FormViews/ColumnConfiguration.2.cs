/*
 * Holds the lower-case label of the column configuration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class ColumnConfiguration
{
    public static string ColumnConfiguration_ => "column configuration";
}
