/*
 * For non-core users, sets CanHaveSuggestedValues to 1 on every attribute with AttributeType 1
 * where it is null or another value. Core users get no change.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class InitializeCanHaveSuggestedValues : IMigrationTask
    {
        public void Run()
        {
            if (DatabaseSettings.UserIsCore)
                return;

            Database.ExecuteNonQuery($@"update a set a.CanHaveSuggestedValues=1 from Attribute a where a.AttributeType=1 and (a.CanHaveSuggestedValues is null or a.CanHaveSuggestedValues!=1)");
        }
    }
}
