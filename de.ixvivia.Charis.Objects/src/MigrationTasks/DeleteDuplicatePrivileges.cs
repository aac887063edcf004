/*
 * Deletes duplicate Privilege rows that share a Loid, keeping for each Loid only the row with the
 * lowest Id, because every row that has a lower-Id twin is removed.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class DeleteDuplicatePrivileges : IMigrationTask
    {
        public void Run()
        {
            Database.ExecuteNonQuery($@"delete p2
from
	[{Names.DatabaseTables.Privilege}] p1
	inner join [{Names.DatabaseTables.Privilege}] p2 on p2.Id>p1.Id and p2.Loid=p1.Loid");
        }
    }
}
