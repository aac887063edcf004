/*
 * Migration that calls Update on every form view widget of widget type LabelForString and saves
 * it. Any exception, including one partway through, is swallowed, so widgets saved before it stay
 * updated.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class UpdateIsFontNameEnabledAndIsFontSizeEnabled : IMigrationTask {
        public void Run() {

            try {
                updateIsFontNameEnabledAndIsFontSizeEnabled();
            }
            catch (Exception ex) {
                // ignore all problems at this point
            }
        }

        private void updateIsFontNameEnabledAndIsFontSizeEnabled() {
            var fvws = FormViewWidget.AllObjects();
            if (fvws == null) {
                return;
            }
            // The static Equals compares without calling a method on WidgetType, so a null
            // WidgetType does not throw.
            foreach (var fvw in fvws.Where(x => Equals(x.WidgetType, WidgetType.LabelForString))) {
                fvw.Update();
                fvw.WriteToDatabase(true);
            }
        }
    }
}
