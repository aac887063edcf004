/*
 * Horizontal alignments get five operations (open, create, delete, move up and move down); each
 * takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfHorizontalAlignments
{
    string OpenHorizontalAlignment(IObjectAdministration admin);
    string CreateHorizontalAlignment(IObjectAdministration admin);
    string DeleteHorizontalAlignment(IObjectAdministration admin);
    string MoveUpHorizontalAlignment(IObjectAdministration admin);
    string MoveDownHorizontalAlignment(IObjectAdministration admin);
}
