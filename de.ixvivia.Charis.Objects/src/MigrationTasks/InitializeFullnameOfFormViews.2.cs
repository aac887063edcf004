/*
 * Migration that calls Update on every form view and saves it. A null result from AllObjects ends
 * the run without changes.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class InitializeFullnameOfFormViews : IMigrationTask {
        public void Run() {
            var fvs = FormView.AllObjects();
            if (fvs == null) {
                return;
            }
            foreach (var fv in fvs) {
                fv.Update();
                fv.WriteToDatabase(true);
            }
        }
    }
}
