/*
 * Sorting directions get five operations (open, create, delete, move up and move down). Each
 * method receives an IObjectAdministration and returns a string, like the other administration
 * contracts.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfSortingDirections
{
    string OpenSortingDirectionFromSortingDirections(IObjectAdministration admin);
    string CreateSortingDirectionInSortingDirections(IObjectAdministration admin);
    string DeleteSortingDirectionFromSortingDirections(IObjectAdministration admin);
    string MoveUpSortingDirectionFromSortingDirections(IObjectAdministration admin);
    string MoveDownSortingDirectionFromSortingDirections(IObjectAdministration admin);
}
