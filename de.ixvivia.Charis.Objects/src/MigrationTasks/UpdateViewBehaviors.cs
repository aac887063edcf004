/*
 * Copies each view behavior's properties from its behavior through CopyPropertiesFromBehavior and
 * saves it. A null list ends the task early.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class UpdateViewBehaviors : IMigrationTask
    {
        public void Run()
        {
            var viewBehaviors = Object.AllObjects<ViewBehavior>();
            if (viewBehaviors == null) return;
            foreach (var viewBehavior in viewBehaviors)
            {
                viewBehavior.CopyPropertiesFromBehavior();
                viewBehavior.WriteToDatabase();
            }
        }
    }
}
