/*
 * Services get five operations (open, create, delete, move up and move down); each takes an
 * IObjectAdministration and yields a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfServices
{
    string OpenServiceFromServices(IObjectAdministration admin);
    string CreateServiceInServices(IObjectAdministration admin);
    string DeleteServiceFromServices(IObjectAdministration admin);
    string MoveUpServiceFromServices(IObjectAdministration admin);
    string MoveDownServiceFromServices(IObjectAdministration admin);
}
