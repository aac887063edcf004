/*
 * Migration that copies properties from the behavior into every view behavior through
 * CopyPropertiesFromBehavior and saves each one. A null collection ends the run.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class UpdateViewBehaviors: IMigrationTask {
        public void Run() {
            var viewBehaviors = Object.AllObjects<ViewBehavior>();
            if (viewBehaviors == null) {
                return;
            }
            foreach (var viewBehavior in viewBehaviors) {
                viewBehavior.CopyPropertiesFromBehavior();
                viewBehavior.WriteToDatabase(true);
            }
        }
    }
}
