/*
 * Holds the lower-case label of the sorting directions administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfSortingDirections
{
    public static string AdministrationOfSortingDirections_ => "administration of sorting directions";
}
