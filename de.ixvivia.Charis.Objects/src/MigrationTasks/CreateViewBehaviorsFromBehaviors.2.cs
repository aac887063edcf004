/*
 * Creates a ViewBehavior for each behavior that has an owner view and links it back to that
 * behavior. The owner can be a form view, an additional form view, an auto-start form view or a
 * form view widget. Each new view behavior is saved.
 */
using System;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class CreateViewBehaviorsFromBehaviors : IMigrationTask
{
	public void Run()
	{
		var behaviors = de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Behavior>();
		if (behaviors == null) return;
		foreach (var behavior in behaviors)
		{
			var viewBehavior = createViewBehavior(behavior);
			// A behavior with no owner set gets no view behavior.
			if (viewBehavior == null)
			{
				continue;
			}

			viewBehavior.Behavior = behavior;
			viewBehavior.WriteToDatabase(true);
		}
	}

	/// <summary>
	/// Owners are tested in a fixed order. For example, a behavior with both FormView and
	/// FormViewWidget gets a composition under FormView only. Returns null when no owner is set.
	/// </summary>
	private static ViewBehavior? createViewBehavior(Behavior behavior)
	{
		if (behavior.FormView != null)
		{
			return behavior.FormView.NewComposition<ViewBehavior>(Names.Attributes.ViewBehavior.FormView);
		}
		else if (behavior.AdditionalFormView != null)
		{
			return behavior.AdditionalFormView.NewComposition<ViewBehavior>(Names.Attributes.ViewBehavior.AdditionalFormView);
		}
		else if (behavior.AutoStartFormView != null)
		{
			return behavior.AutoStartFormView.NewComposition<ViewBehavior>(Names.Attributes.ViewBehavior.AutoStartFormView);
		}
		else if (behavior.FormViewWidget != null)
		{
			return behavior.FormViewWidget.NewComposition<ViewBehavior>(Names.Attributes.ViewBehavior.FormViewWidget);
		}

		return null;
	}
}
