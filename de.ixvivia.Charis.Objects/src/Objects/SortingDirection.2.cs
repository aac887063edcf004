/*
 * Sorting direction object that adds nothing to SortingDirectionBase.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    public class SortingDirection : Objects.SortingDirectionBase, Interfaces.ISortingDirection
    {
    }
}
