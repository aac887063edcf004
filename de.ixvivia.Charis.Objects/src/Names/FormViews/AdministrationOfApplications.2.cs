/*
 * Holds the lower-case label of the applications administration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfApplications
{
    public static string AdministrationOfApplications_ => "administration of applications";
}
