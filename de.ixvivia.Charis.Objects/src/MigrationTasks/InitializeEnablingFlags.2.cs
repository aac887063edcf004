/*
 * Migration that recomputes the flags of every form view widget and then of every behavior, saving
 * each object right after its UpdateFlags call.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class InitializeEnablingFlags : IMigrationTask {
        public void Run() {
            foreach (var fvw in FormViewWidget.AllObjects()) {
                fvw.UpdateFlags();
                fvw.WriteToDatabase(true);
            }
            foreach (var behavior in Behavior.AllObjects()) {
                behavior.UpdateFlags();
                behavior.WriteToDatabase(true);
            }
        }
    }
}
