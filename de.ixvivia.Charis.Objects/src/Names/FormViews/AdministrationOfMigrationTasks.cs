/*
 * Returns a constant title; each read yields the same interned literal.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfMigrationTasks
    {
        public static string AdministratorAdministrationOfMigrationTasks => "[Administrator] administration of migration tasks";
    }
}
