/*
 * Argument-free queries for a message and the migration task list are paired here with five
 * string-returning commands (open, create, delete, move up and move down), each of which takes an
 * IObjectAdministration.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfMigrationTasks
{
    string GetUserMessage();
    IList<MigrationTask> GetMigrationTasks();
    string OpenMigrationTask(IObjectAdministration admin);
    string CreateMigrationTask(IObjectAdministration admin);
    string DeleteMigrationTask(IObjectAdministration admin);
    string MoveUpMigrationTask(IObjectAdministration admin);
    string MoveDownMigrationTask(IObjectAdministration admin);
}
