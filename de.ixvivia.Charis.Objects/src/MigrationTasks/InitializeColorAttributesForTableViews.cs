/*
 * Fills missing foreground and background colour attributes on each table view, taking the string
 * attribute technically named ForeColor or BackColor from the view's entity.
 */
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
	public class InitializeColorAttributesForTableViews : IMigrationTask
	{
		public void Run()
		{
			var tableViews = Object.AllObjects<TableView>();
			// A null or empty list means there is nothing to do.
			if (tableViews == null || !tableViews.Any()) return;
			foreach (var tableView in tableViews)
			{
				// Only empty slots are filled, so an existing choice is kept. If the entity is
				// null or has no such attribute, the slot stays null.
				if (tableView.ForegroundColor == null)
					tableView.ForegroundColor = tableView.Entity?.StringAttributes.FirstOrDefault(x => Equals(x.TechnicalName, "ForeColor"));
				if (tableView.BackgroundColor == null)
					tableView.BackgroundColor = tableView.Entity?.StringAttributes.FirstOrDefault(x => Equals(x.TechnicalName, "BackColor"));

				// Every table view is written back, even when neither colour changed.
				tableView.WriteToDatabase();
			}
		}
	}
}
