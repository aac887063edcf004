/*
 * Holds one fixed, administrator-prefixed title for language administration.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfLanguages
    {
        public static string AdministratorAdministrationOfLanguages => "[Administrator] administration of languages";
    }
}
