/*
 * Points every User form-view widget bound to the Privileges attribute at UserPrivilege's
 * PrivilegeRef attribute as its TargetAttribute.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using System;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class ChangeTargetAttributeInFormViewWidgetPrivileges : IMigrationTask
    {
        public void Run()
        {
            // Any exception ends the task silently, keeping widgets already saved.
            try
            {
                changeTargetAttributeInFormViewWidgetPrivileges();
            }
            catch (Exception)
            {
				return;
            }
        }

        private void changeTargetAttributeInFormViewWidgetPrivileges()
        {
	        var entityUser = Object.ObjectByValue<Entity>(Attributes.Entity.TechnicalName, Entities.User);
	        var entityUserPrivilege = Object.ObjectByValue<Entity>(Attributes.Entity.TechnicalName, Entities.UserPrivilege);

			// Both entities are needed: User supplies the widgets, UserPrivilege the target
			// attribute.
			if (entityUser == null)
				return;

	        if (entityUserPrivilege == null)
		        return;

			var formViews = entityUser.FormViews;

	        if (formViews == null)
		        return;

			foreach (var formView in formViews)
            {
	            var widgets = formView.Widgets;

				if (widgets == null)
					continue;

				foreach (var widget in widgets)
                {
					// Widgets without an attribute compare as null and are skipped.
					if (!Equals(widget.Attribute?.TechnicalName, Attributes.User.Privileges))
						continue;

					// If UserPrivilege has no PrivilegeRef attribute, TargetAttribute becomes null
					// and is still saved.
					widget.TargetAttribute = entityUserPrivilege.Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, Attributes.UserPrivilege.PrivilegeRef));
					widget.WriteToDatabase();
				}
            }
        }
    }
}
