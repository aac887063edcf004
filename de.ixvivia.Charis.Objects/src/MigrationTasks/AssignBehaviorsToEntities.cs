/*
 * Sets each behavior's Entity to the one GetEntityBasedOnGuiOwner derives from its GUI owner and
 * saves it; nothing happens when AllObjects yields null.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
	public class AssignBehaviorsToEntities : IMigrationTask
    {
        public void Run()
		{
			var behaviors = Object.AllObjects<Objects.Behavior>();

			if (behaviors == null)
				return;

			foreach (var behavior in behaviors)
			{
				behavior.Entity = behavior.GetEntityBasedOnGuiOwner();
				behavior.WriteToDatabase(true);
				}
			}
    }
}
