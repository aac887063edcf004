/*
 * Holds the lower-case label of the users administration form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfUsers
{
    public static string AdministrationOfUsers_ => "administration of users";
}
