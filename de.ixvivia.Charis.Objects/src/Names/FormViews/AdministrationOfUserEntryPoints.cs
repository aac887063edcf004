/*
 * Returns the lowercase title "administration of user entry points", unchanged on every call.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfUserEntryPoints
    {
        public static string AdministrationOfUserEntryPoints_ => "administration of user entry points";
    }
}
