/*
 * Rewrites behaviors that belong to widgets on model-data entities and call
 * admin.DeleteSelectedRow, so they return a fixed German message instead of null.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using System.Linq;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
	public class AlterBehaviorsDeletingModelData : IMigrationTask
	{
		public void Run()
		{
			// Joins behavior to widget, form view and entity, keeping only entities with ModelData
			// set to 1 whose implementation contains the delete call.
			var behaviors = Object.ObjectsUsingSql<Behavior>($@"select b.* from {DatabaseTables.Behavior} b inner join {DatabaseTables.FormViewWidget} fvw on fvw.Id=b.{Attributes.Behavior.FormViewWidget} inner join {DatabaseTables.FormView} fv on fv.Id=fvw.{Attributes.FormViewWidget.FormView} inner join {DatabaseTables.Entity} e on e.Id=fv.{Attributes.FormView.Entity} where e.{Attributes.Entity.ModelData}=1 and b.{Attributes.Behavior.Implementation} like '%admin.DeleteSelectedRow%'");

			if (behaviors == null || !behaviors.Any())
				return;

			foreach (var behavior in behaviors)
			{
				var implementation = behavior.Implementation;

				// Replace swaps every occurrence, so a behavior already rewritten no longer
				// contains the text and is skipped on a later run.
				if (string.IsNullOrWhiteSpace(implementation) || !implementation.Contains("return null;"))
					continue;

				behavior.Implementation = implementation.Replace("return null;", "return \"Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.\";");
				behavior.WriteToDatabase();
			}
		}
	}
}
