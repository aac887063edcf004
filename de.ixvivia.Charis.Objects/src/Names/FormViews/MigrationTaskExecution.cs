/*
 * Holds one "[Administrator]"-prefixed title, so no underscore suffix is needed.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class MigrationTaskExecution
    {
        public static string AdministratorMigrationTaskExecution => "[Administrator] migration task execution";
    }
}
