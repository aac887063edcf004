/*
 * Calls AssureCoreColumns on every TableView object. When AllObjects returns null, the task ends
 * without touching anything.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AddHiddenColumnsToAllTableViews : IMigrationTask
{
	public void Run()
	{
		var tableViews = Object.AllObjects<TableView>();
		if (tableViews == null) return;
		foreach (var tableView in tableViews)
		{
			tableView.AssureCoreColumns();
		}
	}
}
