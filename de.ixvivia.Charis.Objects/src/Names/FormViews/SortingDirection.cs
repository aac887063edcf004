/*
 * Constant title text for the sorting direction form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class SortingDirection
    {
        public static string SortingDirection_ => "sorting direction";
    }
}
