/*
 * Migration that recomputes the full name of every widget type through UpdateFullname and saves
 * each one. A null collection ends the run.
 */
using System;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class UpdateDisplayValueForWidgetTypes : IMigrationTask {
        public void Run() {
            var wts = Object.AllObjects<WidgetType>();
            if (wts == null) {
                return;
            }
            foreach (var wt in wts) {
                wt.UpdateFullname();
                wt.WriteToDatabase(true);
            }
        }
    }
}
