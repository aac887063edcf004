/*
 * Reworks the DataMigrationTaskExecution entity by removing its DataMigrationTask attribute and
 * adding a memo attribute named Message. The new attribute is shown as a widget in the first form
 * view and as a column in the first table view. Run creates it first, then passes it to addWidget
 * and addColumn. Both helpers unhide their view and return quietly when the entity has no view of
 * that kind.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using System;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class DataMigrationTaskExecutionAddMessage : IMigrationTask
    {
        public void Run()
        {
            var entity = Object.ObjectByValue<Entity>(Attributes.Entity.TechnicalName, Entities.DataMigrationTaskExecution);

			if (entity == null)
				return;

			// The removal runs before the existence check, so it happens even when Message already
			// exists.
			var attributeToRemove = entity.Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, "DataMigrationTask"));
			attributeToRemove?.DeleteInDatabase();

			var technicalName = Attributes.DataMigrationTaskExecution.Message;

			// A null Attributes list compares as not true, so creation proceeds.
			if (entity.Attributes?.Any(x => Equals(x.TechnicalName, technicalName)) == true)
				return;

			var attribute = createAttribute(entity, technicalName);
			addWidget(entity, attribute);
			addColumn(entity, attribute);
		}

        private static Attribute createAttribute(Entity entity, string technicalName)
        {
	        // The attribute is a composition of the entity, linked through its Entity attribute.
	        var attribute = entity.NewComposition<Attribute>(Attributes.Attribute.Entity);

	        attribute.Name = "Meldung";
	        attribute.TechnicalName = technicalName;
	        attribute.AttributeType = AttributeTypeBase.Memo;
	        // Maximum cardinality 1 makes it a single value.
	        attribute.MaximumCardinality = 1;
	        attribute.WriteToDatabase(true);

	        return attribute;
        }

        private static void addWidget(Entity entity, Attribute attribute)
        {
	        var formView = entity.FormViews?.FirstOrDefault();

	        if (formView == null)
		        return;

			// The form view is unhidden and saved before the widget is assured on it.
			formView.Hidden = null;
			formView.WriteToDatabase(true);

			var widget = formView.AssureWidget(attribute);

			// Five rows with the label on top suit the multi-line memo text.
			widget.Rows = 5;
			widget.LabelOnTop = true;
			widget.WriteToDatabase(true);
		}

        private static void addColumn(Entity entity, Attribute attribute)
        {
	        var tableView = entity.TableViews?.FirstOrDefault();

			if (tableView == null)
				return;

			// The table view is unhidden and saved before the column is added.
			tableView.Hidden = null;
			tableView.WriteToDatabase(true);
			tableView.AddColumn(attribute);
        }
    }
}
