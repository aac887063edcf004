/*
 * Recomputes the flags of every form view widget and then of every behavior through their own
 * UpdateFlags, writing each object back right after its update.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class InitializeEnablingFlags : IMigrationTask
    {
        public void Run()
        {
            foreach (var formViewWidget in FormViewWidget.AllObjects())
            {
                // Because each save follows its own update, an exception partway leaves the
                // earlier objects already stored.
                formViewWidget.UpdateFlags();
                formViewWidget.WriteToDatabase();
            }

            foreach (var behavior in Behavior.AllObjects())
            {
                behavior.UpdateFlags();
                behavior.WriteToDatabase();
            }
        }
    }
}
