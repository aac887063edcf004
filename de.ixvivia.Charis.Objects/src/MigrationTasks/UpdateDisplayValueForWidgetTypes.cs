/*
 * Calls UpdateFullname on each widget type and writes it back, so every stored widget type carries
 * the recomputed value. A null list ends the task early.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class UpdateDisplayValueForWidgetTypes : IMigrationTask
    {
        public void Run()
        {
            var widgetTypes = Object.AllObjects<WidgetType>();
            if (widgetTypes == null) return;
            foreach (var widgetType in widgetTypes)
            {
                widgetType.UpdateFullname();
                widgetType.WriteToDatabase();
            }
        }
    }
}
