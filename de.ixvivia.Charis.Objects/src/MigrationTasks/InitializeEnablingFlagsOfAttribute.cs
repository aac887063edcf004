/*
 * Run returns for core users and has no steps after that check, so the task changes no data.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class InitializeEnablingFlagsOfAttribute : IMigrationTask
    {
        public void Run()
        {
            if (DatabaseSettings.UserIsCore) return;
        }
    }
}
