/*
 * Holds the exact title "[Administrator] administration of application types" as a read-only
 * string property.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfApplicationTypes
    {
        public static string AdministratorAdministrationOfApplicationTypes => "[Administrator] administration of application types";
    }
}
