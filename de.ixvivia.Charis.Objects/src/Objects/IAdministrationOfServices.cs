/*
 * Declares five operations on the services list; creation takes only the object administration,
 * while opening, deleting and reordering also name the service, and all return a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfServices
    {
        string OpenServiceFromServices(IObjectAdministration admin, Service targetObject);

        string CreateServiceInServices(IObjectAdministration admin);

        string DeleteServiceFromServices(IObjectAdministration admin, Service targetObject);

        string MoveUpServiceFromServices(IObjectAdministration admin, Service targetObject);

        string MoveDownServiceFromServices(IObjectAdministration admin, Service targetObject);
    }
}
