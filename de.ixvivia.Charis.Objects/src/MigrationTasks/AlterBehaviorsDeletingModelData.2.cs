/*
 * Finds behaviors on form view widgets of entities flagged ModelData whose implementation mentions
 * admin.DeleteSelectedRow. In each one, every "return null;" becomes a return of a German message
 * string, and the behavior is saved.
 */
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AlterBehaviorsDeletingModelData : IMigrationTask
{
	public void Run()
	{
		// The joins restrict the result to behaviors that are reachable from an entity through a
		// widget and its form view.
		var behaviors = Object.ObjectsUsingSql<Behavior>(
			"select b.* from Behavior b inner join FormViewWidget fvw on fvw.Id=b.FormViewWidget inner join FormView fv on fv.Id=fvw.FormView inner join Entity e on e.Id=fv.Entity where e.ModelData=1 and b.Implementation like '%admin.DeleteSelectedRow%'");
		if (behaviors == null || !behaviors.Any()) return;
		foreach (var behavior in behaviors)
		{
			var code = behavior.Implementation;
			if (string.IsNullOrWhiteSpace(code))
			{
				continue;
			}

			// Code without the exact text "return null;" is skipped and never written back, so
			// running the task again changes nothing.
			if (!code.Contains("return null;"))
			{
				continue;
			}

			// Every occurrence is replaced and the change is written back with WriteToDatabase.
			behavior.Implementation = code.Replace("return null;",
				"return \"Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.\";");
			behavior.WriteToDatabase();
		}
	}
}
