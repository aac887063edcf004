/*
 * Declares the migration task list and a user message for it, together with operations that open,
 * create, delete or reorder a migration task, each given the object administration and returning a
 * string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Interfaces;

    internal interface IAdministrationOfMigrationTasks
    {
        string GetUserMessage();

        IList<MigrationTask> GetMigrationTasks();

        string OpenMigrationTask(IObjectAdministration admin, MigrationTask targetObject);

        string CreateMigrationTask(IObjectAdministration admin);

        string DeleteMigrationTask(IObjectAdministration admin, MigrationTask targetObject);

        string MoveUpMigrationTask(IObjectAdministration admin, MigrationTask targetObject);

        string MoveDownMigrationTask(IObjectAdministration admin, MigrationTask targetObject);
    }
}
