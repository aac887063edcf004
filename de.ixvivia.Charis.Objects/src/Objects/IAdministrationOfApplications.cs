/*
 * Declares list operations for applications: each of the five calls gets the object
 * administration, all but creation also name the application they act on, and every call returns a
 * string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfApplications
    {
        string OpenApplicationFromApplications(IObjectAdministration admin, Application targetObject);

        string CreateApplicationInApplications(IObjectAdministration admin);

        string DeleteApplicationFromApplications(IObjectAdministration admin, Application targetObject);

        string MoveUpApplicationFromApplications(IObjectAdministration admin, Application targetObject);

        string MoveDownApplicationFromApplications(IObjectAdministration admin, Application targetObject);
    }
}
