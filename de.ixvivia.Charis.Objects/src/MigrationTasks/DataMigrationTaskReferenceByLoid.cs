/*
 * Adds a reference-by-LOID attribute named DataMigrationTaskRef to the DataMigrationTaskExecution
 * entity, pointing at the DataMigrationTask entity, and puts it into that entity's first form view
 * and first table view in place of the widget and column bound to the attribute technically named
 * DataMigrationTask. Run looks both entities up, frees sort key 1 among the visible attributes,
 * and creates the new attribute at that key. Only then does it edit the views, because the widget
 * and column steps use the attribute2 field that createAttribute2 sets. Each step writes its
 * changes straight to the database.
 */
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class DataMigrationTaskReferenceByLoid : IMigrationTask
    {
        /// <summary>
        /// Sort key the new attribute takes; renumberAttributes keeps this value free among the
        /// visible attributes.
        /// </summary>
        private const int sortKey2 = 1;
        /// <summary>
        /// Set from DatabaseSettings.UserIsCore in init; selects the English or the German caption
        /// of the new attribute.
        /// </summary>
        private bool english;
        private const string technicalName1 = "DataMigrationTask";
        private Entity dataMigrationTaskEntity;
        private Entity dataMigrationTaskExecutionEntity;
        /// <summary>
        /// The created reference attribute; it stays null until createAttribute2 runs, so every
        /// view step has to come after that call.
        /// </summary>
        private Attribute attribute2;
        private const string technicalName2 = "DataMigrationTaskRef";

        public void Run()
        {
            init();
            // Without the execution entity there is nothing to change. A missing DataMigrationTask
            // entity does not stop the run; it is passed on as the referenced entity.
            if (dataMigrationTaskExecutionEntity == null) return;
            renumberAttributes(sortKey2);
            createAttribute2(sortKey2);
            deleteWidget1();
            assureWidget2();
            deleteColumn1();
            addColumn2();
        }

        private void addColumn2()
        {
            var tableView = dataMigrationTaskExecutionEntity.TableViews.FirstOrDefault();
            if (tableView == null) return;
            // AddColumn may return null, and then nothing is written.
            var tableViewColumn = tableView.AddColumn(attribute2);
            if (tableViewColumn == null) return;
            // int.MinValue puts the new column ahead of every column with a higher sort key.
            tableViewColumn.SortKey = int.MinValue;
            tableViewColumn.WriteToDatabase();
        }

        private void deleteColumn1()
        {
            var tableView = dataMigrationTaskExecutionEntity.TableViews.FirstOrDefault();
            if (tableView == null) return;
            // Deletes only the first column whose attribute has the old technical name; columns
            // without an attribute are passed over through the null-conditional.
            tableView.Columns.FirstOrDefault(x => technicalName1.Equals(x.Attribute?.TechnicalName))?.DeleteInDatabase();
        }

        private void assureWidget2()
        {
            // A missing form view or a null result from AssureWidget ends the step without
            // writing.
            var formViewWidget = dataMigrationTaskExecutionEntity.FormViews.FirstOrDefault()?.AssureWidget(attribute2);
            if (formViewWidget == null) return;
            formViewWidget.SortKey = int.MinValue;
            formViewWidget.WriteToDatabase();
        }

        private void deleteWidget1()
        {
            var formView = dataMigrationTaskExecutionEntity.FormViews.FirstOrDefault();
            if (formView == null) return;
            formView.Widgets.FirstOrDefault(x => technicalName1.Equals(x.Attribute?.TechnicalName))?.DeleteInDatabase();
        }

        private void createAttribute2(int sortKey)
        {
            // The caption is chosen by english, and the reference points at
            // dataMigrationTaskEntity.
            attribute2 = dataMigrationTaskExecutionEntity.CreateReferenceByLoidAttribute(english ? "data migration task" : "Datenmigrationsaufgabe", technicalName2, dataMigrationTaskEntity, 1, false, true);
            attribute2.SortKey = sortKey;
            attribute2.WriteToDatabase();
        }

        /// <summary>
        /// Gives hidden attributes consecutive keys from int.MinValue and visible attributes
        /// consecutive keys from 0, keeping their old order but skipping skip. For example, visible
        /// keys 5, 9 and 20 become 0, 2 and 3.
        /// </summary>
        private void renumberAttributes(int skip)
        {
            var attributes = dataMigrationTaskExecutionEntity.Attributes;

            // A null Hidden counts as visible, so such attributes are numbered in the second loop.
            var hiddenAttributes = attributes.Where(x => x.Hidden.GetValueOrDefault()).OrderBy(x => x.SortKey).ToList();
            var sortKey = int.MinValue;
            foreach (var attribute in hiddenAttributes)
            {
                if (sortKey == skip) sortKey++;
                attribute.SortKey = sortKey++;
                attribute.WriteToDatabase();
            }

            var visibleAttributes = attributes.Where(x => !x.Hidden.GetValueOrDefault()).OrderBy(x => x.SortKey).ToList();
            sortKey = 0;
            foreach (var attribute in visibleAttributes)
            {
                // Steps over the reserved key, so the new attribute is the only one holding it.
                if (sortKey == skip) sortKey++;
                attribute.SortKey = sortKey++;
                attribute.WriteToDatabase();
            }
        }

        private void init()
        {
            // Both lookups match on the entity's TechnicalName and may return null.
            english = DatabaseSettings.UserIsCore;
            dataMigrationTaskEntity = Object.ObjectByValue<Objects.Entity>(Attributes.Entity.TechnicalName, technicalName1);
            dataMigrationTaskExecutionEntity = Object.ObjectByValue<Objects.Entity>(Attributes.Entity.TechnicalName, "DataMigrationTaskExecution");
        }
    }
}
