/*
 * Joins the sorting-directions base class to its interface, with only an empty public constructor.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfSortingDirections : AdministrationOfSortingDirectionsBase, IAdministrationOfSortingDirections
{
    public AdministrationOfSortingDirections()
    {
    }
}
