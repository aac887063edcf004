/*
 * Declares open, create, delete and reorder operations for horizontal alignments; each takes the
 * object administration, and all but creation also take the alignment concerned, returning a
 * string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfHorizontalAlignments
    {
        string OpenHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject);

        string CreateHorizontalAlignment(IObjectAdministration admin);

        string DeleteHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject);

        string MoveUpHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject);

        string MoveDownHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject);
    }
}
