/*
 * Declares operations on the sorting directions list that open, delete or move up or down a given
 * sorting direction or create a new one; each receives the object administration and returns a
 * string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfSortingDirections
    {
        string OpenSortingDirectionFromSortingDirections(IObjectAdministration admin, SortingDirection targetObject);

        string CreateSortingDirectionInSortingDirections(IObjectAdministration admin);

        string DeleteSortingDirectionFromSortingDirections(IObjectAdministration admin, SortingDirection targetObject);

        string MoveUpSortingDirectionFromSortingDirections(IObjectAdministration admin, SortingDirection targetObject);

        string MoveDownSortingDirectionFromSortingDirections(IObjectAdministration admin, SortingDirection targetObject);
    }
}
