/*
 * Migration task that fetches every TableView through Object.AllObjects and calls
 * AssureCoreColumns on each one, with no filtering. A null result ends Run at once.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Objects;
using WidgetType = de.ixvivia.Charis.Objects.Objects.WidgetType;
using TableView = de.ixvivia.Charis.Objects.Objects.TableView;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AddHiddenColumnsToAllTableViews : IMigrationTask
    {
        public void Run()
        {
            IList<TableView> tableViews = Object.AllObjects<TableView>();
            if (tableViews == null)
            {
                return;
            }

            // An exception from one view's call leaves Run and skips the remaining views. An empty
            // list simply runs no iterations.
            foreach (TableView tableView in tableViews)
            {
                tableView.AssureCoreColumns();
            }
        }
    }
}
