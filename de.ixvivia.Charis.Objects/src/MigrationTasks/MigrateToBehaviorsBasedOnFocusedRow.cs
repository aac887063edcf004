/*
 * Calls MigrateToAttributeForFocusedRow on every form view loaded by an unfiltered select over the
 * FormView table. Any exception is logged with the method's full name rather than rethrown. The
 * second class inherits everything unchanged, so the same steps exist under another type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Serilog;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class MigrateToBehaviorsBasedOnFocusedRow : IMigrationTask
    {
        public void Run()
        {
            try
            {
                migrateToBehaviorsBasedOnFocusedRow();
            }
            catch (Exception e)
            {
                // An exception stops the loop, so the form views after the failing one are not
                // migrated.
                Log.Error(e, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + " failed");
            }
        }

        private void migrateToBehaviorsBasedOnFocusedRow()
        {
            var formViews = getList();
            if (formViews == null)
                return;

            foreach (var formView in formViews)
            {
                formView.MigrateToAttributeForFocusedRow();
            }
        }

        private IList<FormView> getList()
        {
            // There is no where clause, so all FormView rows are loaded, using the column list
            // built for alias x.
            return FormView.ObjectsUsingSql($@"select
   {FormView.GetColumnNamesAsString("x")}
from
   {Names.DatabaseTables.FormView} x");
        }
    }

    public class MigrateToBehaviorsBasedOnFocusedRow2 : MigrateToBehaviorsBasedOnFocusedRow
    {}
}
