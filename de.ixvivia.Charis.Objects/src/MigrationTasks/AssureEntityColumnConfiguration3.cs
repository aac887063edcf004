/*
 * Moves the ColumnConfigurations widget of the entity with a fixed Loid to the end of its first
 * form view and picks its default view behavior.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using System;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssureEntityColumnConfiguration3 : IMigrationTask
    {
        public void Run()
        {
	        // get fvw
	        var user = Object.ObjectByLoid<Entity>(new Guid("616ECB7A-7377-4078-9E7A-64016CE63DE1"));
	        var userFormView = user?.FormViews?.FirstOrDefault();
	        var fvw = userFormView?.Widgets?.FirstOrDefault(x => Equals(x.Attribute?.TechnicalName, "ColumnConfigurations"));

			// Returns when the entity, its form view or the widget is missing. Otherwise the new
			// sort key is one past the largest in the form view, e.g. keys 1, 4, 7 give 8.
			if (fvw == null)
				return;

			// determine new sortkey

			fvw.SortKey = (userFormView.Widgets?.Max(x => x.SortKey) ?? 0) + 1;
	        // The default becomes the view behavior with ImageIndex 0, or null when none has it.
	        fvw.DefaultViewBehavior = fvw.ViewBehaviors?.FirstOrDefault(x => Equals(x.ImageIndex, 0));
			fvw.WriteToDatabase(true);
		}
    }
}
