/*
 * Run returns early for core users and has no later steps, so for every user the task makes no
 * change.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class MakePrivilegeAttributesInherited : IMigrationTask
    {
        public void Run()
        {
            if (DatabaseSettings.UserIsCore) return;
        }
    }
}
