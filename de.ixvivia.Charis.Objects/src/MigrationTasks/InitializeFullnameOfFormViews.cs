/*
 * Calls Update on every form view and writes each one back, so the values Update recomputes are
 * stored. A null list ends the task.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class InitializeFullnameOfFormViews : IMigrationTask
    {
        public void Run()
        {
            var formViews = FormView.AllObjects();
            if (formViews == null) return;
            foreach (var formView in formViews)
            {
                formView.Update();
                formView.WriteToDatabase();
            }
        }
    }
}
