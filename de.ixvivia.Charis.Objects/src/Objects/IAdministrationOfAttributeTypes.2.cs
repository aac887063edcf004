/*
 * Attribute types get five methods (open, create, delete, move up and move down), each mapping an
 * IObjectAdministration to a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfAttributeTypes
{
    string OpenAttributeType(IObjectAdministration admin);
    string CreateAttributeType(IObjectAdministration admin);
    string DeleteAttributeType(IObjectAdministration admin);
    string MoveUpAttributeType(IObjectAdministration admin);
    string MoveDownAttributeType(IObjectAdministration admin);
}
