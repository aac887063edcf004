/*
 * Creates one ViewBehavior per behavior, composed under the behavior's owner and linked back to
 * it, then saves it.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class CreateViewBehaviorsFromBehaviors : IMigrationTask
    {
        public void Run()
        {
			var behaviors = Object.AllObjects<Objects.Behavior>();
			
			if (behaviors == null)
				return;

	        foreach (var behavior in behaviors)
	        {
				var viewBehavior = createViewBehavior(behavior);

				if (viewBehavior != null)
				{
					viewBehavior.Behavior = behavior;
					viewBehavior.WriteToDatabase(true);
				}
			}
		}

        /// <summary>
        /// Owners are checked in order FormView, AdditionalFormView, AutoStartFormView,
        /// FormViewWidget, and only the first set one is used; e.g. a behavior with both FormView
        /// and FormViewWidget gets a view behavior only under FormView.
        /// </summary>
        private static ViewBehavior createViewBehavior(Behavior behavior)
        {
	        if (behavior.FormView != null)
		        return behavior.FormView.NewComposition<ViewBehavior>(Attributes.ViewBehavior.FormView);

	        if (behavior.AdditionalFormView != null)
		        return behavior.AdditionalFormView.NewComposition<ViewBehavior>(Attributes.ViewBehavior.AdditionalFormView);

	        if (behavior.AutoStartFormView != null)
		        return behavior.AutoStartFormView.NewComposition<ViewBehavior>(Attributes.ViewBehavior.AutoStartFormView);

	        if (behavior.FormViewWidget != null)
		        return behavior.FormViewWidget.NewComposition<ViewBehavior>(Attributes.ViewBehavior.FormViewWidget);

	        // A behavior with no owner gets no view behavior and is skipped by Run.
	        return null;
        }
    }
}
