/*
 * Holds the lower-case label of the sorting direction form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class SortingDirection
{
    public static string SortingDirection_ => "sorting direction";
}
