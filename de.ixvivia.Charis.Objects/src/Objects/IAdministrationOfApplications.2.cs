/*
 * Applications get five operations here (open, create, delete, move up and move down); every one
 * receives an IObjectAdministration and hands back a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfApplications
{
    string OpenApplicationFromApplications(IObjectAdministration admin);
    string CreateApplicationInApplications(IObjectAdministration admin);
    string DeleteApplicationFromApplications(IObjectAdministration admin);
    string MoveUpApplicationFromApplications(IObjectAdministration admin);
    string MoveDownApplicationFromApplications(IObjectAdministration admin);
}
