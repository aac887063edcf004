/*
 * Declares operations on the application types list: open, delete, move up or move down a given
 * application type, or create one; each gets the object administration and returns a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfApplicationTypes
    {
        string OpenApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject);

        string CreateApplicationTypeInApplicationTypes(IObjectAdministration admin);

        string DeleteApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject);

        string MoveUpApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject);

        string MoveDownApplicationTypeFromApplicationTypes(IObjectAdministration admin, ApplicationType targetObject);
    }
}
