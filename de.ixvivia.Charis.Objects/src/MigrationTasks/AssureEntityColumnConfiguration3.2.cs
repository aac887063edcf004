/*
 * Moves the ColumnConfigurations widget of one fixed entity's first form view to the last place
 * and gives it a default view behavior.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AssureEntityColumnConfiguration3 : IMigrationTask
{
	public void Run()
	{
		var entity = Object.ObjectByLoid<Entity>(new Guid("616ECB7A-7377-4078-9E7A-64016CE63DE1"));
		var formView = entity?.FormViews?.FirstOrDefault();
		var widget = formView?.Widgets?.FirstOrDefault(x => Equals(x.Attribute?.TechnicalName, "ColumnConfigurations"));
		// A missing entity, form view or widget leaves the data unchanged.
		if (widget == null) return;
		// The maximum includes this widget itself, so with keys 0 to 4 it gets 5.
		widget.SortKey = (formView.Widgets?.Max(x => x.SortKey) ?? 0) + 1;
		widget.DefaultViewBehavior = widget.ViewBehaviors?.FirstOrDefault(x => Equals(x.ImageIndex, 0));
		widget.WriteToDatabase(true);
	}
}
