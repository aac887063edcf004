/*
 * Deletes every Behavior row that no ViewBehavior row references through its Behavior column.
 */
using System;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class DeleteUnusedBehaviors : IMigrationTask
    {
        public void Run()
        {
            // Any exception from the delete is caught and dropped, so Run never fails and gives no
            // sign of whether rows were removed.
            try
            {
                deleteUnusedBehaviors();
            }
            catch (Exception)
            {
            }
        }

        private void deleteUnusedBehaviors()
        {
            Database.ExecuteNonQuery($@"delete b
from
	[{Names.DatabaseTables.Behavior}] b
	left outer join [{Names.DatabaseTables.ViewBehavior}] vb on vb.[{Names.Attributes.ViewBehavior.Behavior}]=b.Id
where
	vb.Id is null");
        }
    }
}
