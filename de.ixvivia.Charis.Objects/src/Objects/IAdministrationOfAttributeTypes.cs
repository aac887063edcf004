/*
 * Declares open, create, delete and reorder operations for attribute types, each handed the object
 * administration and returning a string; only creation takes no target.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfAttributeTypes
    {
        string OpenAttributeType(IObjectAdministration admin, AttributeType targetObject);

        string CreateAttributeType(IObjectAdministration admin);

        string DeleteAttributeType(IObjectAdministration admin, AttributeType targetObject);

        string MoveUpAttributeType(IObjectAdministration admin, AttributeType targetObject);

        string MoveDownAttributeType(IObjectAdministration admin, AttributeType targetObject);
    }
}
