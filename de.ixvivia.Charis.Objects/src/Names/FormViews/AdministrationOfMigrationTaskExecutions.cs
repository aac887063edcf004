/*
 * The member name is the title in PascalCase, with the bracketed prefix folded in.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfMigrationTaskExecutions
    {
        public static string AdministratorAdministrationOfMigrationTaskExecutions => "[Administrator] administration of migration task executions";
    }
}
