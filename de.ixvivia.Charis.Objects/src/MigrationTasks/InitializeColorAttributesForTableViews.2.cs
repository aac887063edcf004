/*
 * Migration that fills empty foreground and background colour links on every table view. For each
 * one it takes the string attributes of the view's entity whose technical names are ForeColor and
 * BackColor, then saves the view.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class InitializeColorAttributesForTableViews : IMigrationTask {
        public void Run() {
            var tableViews = Object.AllObjects<TableView>();
            // A null or empty collection ends the run before anything is written.
            if (tableViews == null || !tableViews.Any()) {
                return;
            }
            foreach (var tableView in tableViews) {
                // A colour that is already set is kept. When the entity is null or has no matching
                // attribute, the whole null-conditional chain yields null, so the colour stays
                // null.
                if (tableView.ForegroundColor == null) {
                    tableView.ForegroundColor = tableView.Entity?.StringAttributes
                        .FirstOrDefault(x => object.Equals(x.TechnicalName, "ForeColor"));
                }
                if (tableView.BackgroundColor == null) {
                    tableView.BackgroundColor = tableView.Entity?.StringAttributes
                        .FirstOrDefault(x => object.Equals(x.TechnicalName, "BackColor"));
                }
                tableView.WriteToDatabase(true);
            }
        }
    }
}
