/*
 * Fixed "[Administrator]" title string; the value is a literal and is not derived from names.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfPrivileges
    {
        public static string AdministratorAdministrationOfPrivileges => "[Administrator] administration of privileges";
    }
}
