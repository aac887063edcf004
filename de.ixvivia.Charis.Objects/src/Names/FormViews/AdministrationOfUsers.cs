/*
 * Administrator-prefixed title; unlike its underscore-named siblings, its member name already
 * differs from the class.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfUsers
    {
        public static string AdministratorAdministrationOfUsers => "[Administrator] administration of users";
    }
}
