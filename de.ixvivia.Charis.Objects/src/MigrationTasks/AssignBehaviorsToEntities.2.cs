/*
 * Derives each behavior's Entity from GetEntityBasedOnGuiOwner and saves every behavior, whether
 * or not its value changed.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AssignBehaviorsToEntities : IMigrationTask
{
	public void Run()
	{
		var behaviors = Object.AllObjects<Behavior>();
		if (behaviors == null) return;
		foreach (var behavior in behaviors)
		{
			behavior.Entity = behavior.GetEntityBasedOnGuiOwner();
			behavior.WriteToDatabase(true);
		}
	}
}
