/*
 * Fixed title text, prefixed with "[Administrator]", for the attribute-type administration.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfAttributeTypes
    {
        public static string AdministratorAdministrationOfAttributeTypes => "[Administrator] administration of attribute types";
    }
}
