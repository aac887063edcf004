/*
 * Migration task executions get five operations (open, create, delete, move up and move down),
 * every one taking an IObjectAdministration and returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfMigrationTaskExecutions
{
    string OpenMigrationTaskExecution(IObjectAdministration admin);
    string CreateMigrationTaskExecution(IObjectAdministration admin);
    string DeleteMigrationTaskExecution(IObjectAdministration admin);
    string MoveUpMigrationTaskExecution(IObjectAdministration admin);
    string MoveDownMigrationTaskExecution(IObjectAdministration admin);
}
