/*
 * Declares open, create, delete, move up and move down operations for migration task executions;
 * all but creation also receive the target execution, and every one returns a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfMigrationTaskExecutions
    {
        string OpenMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject);

        string CreateMigrationTaskExecution(IObjectAdministration admin);

        string DeleteMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject);

        string MoveUpMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject);

        string MoveDownMigrationTaskExecution(IObjectAdministration admin, MigrationTaskExecution targetObject);
    }
}
