/*
 * Migration task whose Run method reads the DatabaseSettings.UserIsCore flag into a local variable
 * and makes no further call, so running it writes no data.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AddAttributeFullnameToEntityUser : IMigrationTask
    {
        public void Run()
        {
            bool userIsCore = DatabaseSettings.UserIsCore;
        }
    }
}
