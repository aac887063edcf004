/*
 * Holds the lower-case label of the privileges administration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfPrivileges
{
    public static string AdministrationOfPrivileges_ => "administration of privileges";
}
