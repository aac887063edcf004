/*
 * Holds the lower-case label of the user entry points administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfUserEntryPoints
{
    public static string AdministrationOfUserEntryPoints_ => "administration of user entry points";
}
