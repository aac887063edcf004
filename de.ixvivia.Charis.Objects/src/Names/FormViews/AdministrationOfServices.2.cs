/*
 * Holds the lower-case label of the services administration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfServices
{
    public static string AdministrationOfServices_ => "administration of services";
}
