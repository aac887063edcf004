/*
 * Loads every form view widget and, for those of widget type LabelForString, calls Update and then
 * saves the widget; Run wraps the whole pass so no exception reaches the caller.
 */
using System;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class UpdateIsFontNameEnabledAndIsFontSizeEnabled : IMigrationTask
    {
        public void Run()
        {
            // Errors are ignored, and one failing widget stops all later ones.
            try
            {
                updateIsFontNameEnabledAndIsFontSizeEnabled();
            }
            catch (Exception)
            {
                // ignore
            }
        }

        private void updateIsFontNameEnabledAndIsFontSizeEnabled()
        {
        var formViewWidgets = FormViewWidget.AllObjects();
        // A null list ends the task without work; an empty list just skips the loop.
        if (formViewWidgets == null) return;
            foreach (var formViewWidget in formViewWidgets)
            {
                // Only LabelForString widgets are updated and saved.
                if (Equals(formViewWidget.WidgetType, WidgetType.LabelForString))
                {
                    // Update runs before WriteToDatabase, so whatever it changes in memory is what
                    // gets saved.
                    formViewWidget.Update();
                    formViewWidget.WriteToDatabase();
                }
            }
        }
    }
}
