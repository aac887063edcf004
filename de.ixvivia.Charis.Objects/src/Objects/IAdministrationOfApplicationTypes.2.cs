/*
 * Five application type operations (open, create, delete, move up and move down) make up this
 * internal contract; each takes the shared IObjectAdministration and returns a string, so callers
 * invoke all of them the same way.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfApplicationTypes
{
    string OpenApplicationTypeFromApplicationTypes(IObjectAdministration admin);
    string CreateApplicationTypeInApplicationTypes(IObjectAdministration admin);
    string DeleteApplicationTypeFromApplicationTypes(IObjectAdministration admin);
    string MoveUpApplicationTypeFromApplicationTypes(IObjectAdministration admin);
    string MoveDownApplicationTypeFromApplicationTypes(IObjectAdministration admin);
}
