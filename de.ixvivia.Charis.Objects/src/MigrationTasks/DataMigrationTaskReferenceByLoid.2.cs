/*
 * Adds to the DataMigrationTaskExecution entity a reference-by-Loid attribute,
 * DataMigrationTaskRef, that points at the DataMigrationTask entity. The widget and table column
 * for the DataMigrationTask attribute are replaced by ones for the new attribute. init must run
 * first, because every later step reads the two entities it loads. Renumbering must happen before
 * createAttribute2 so that sort key 1 is free. The widget and column steps need attribute2, so
 * they come last.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class DataMigrationTaskReferenceByLoid : IMigrationTask
{
	private const string technicalName1 = "DataMigrationTask";

	/// <summary>
	/// The sort key the new attribute takes. renumberAttributes leaves this value unused.
	/// </summary>
	private const int sortKey2 = 1;
	private const string technicalName2 = "DataMigrationTaskRef";

	private bool english;

	private Entity?                      dataMigrationTaskEntity;
	private Entity?                      dataMigrationTaskExecutionEntity;
	/// <summary>
	/// Set only by createAttribute2. assureWidget2 and addColumn2 read it, so they must not run
	/// before it.
	/// </summary>
	private Attribute                    attribute2;

	public void Run()
	{
		init();
		if (dataMigrationTaskExecutionEntity == null) return;
		renumberAttributes(sortKey2);
		createAttribute2(sortKey2);

		// Only the first form view and the first table view of the entity are handled.
		deleteWidget1();
		assureWidget2();

		deleteColumn1();
		addColumn2();
	}

	private void addColumn2()
	{
		// The entity is not null here because Run returns early otherwise. A missing table view
		// skips the column.
		var tableView         = dataMigrationTaskExecutionEntity.TableViews.FirstOrDefault();
		var taskRefTableColumn = tableView?.AddColumn(attribute2);
		if (taskRefTableColumn == null) return;
		// int.MinValue places the new column before any column with a higher key.
		taskRefTableColumn.SortKey = int.MinValue;
		taskRefTableColumn.WriteToDatabase(true);
	}

	private void deleteColumn1()
	{
		var tableView = dataMigrationTaskExecutionEntity.TableViews.FirstOrDefault();
		if (tableView == null) return;
		var column = tableView.Columns.FirstOrDefault(x => technicalName1.Equals(x.Attribute?.TechnicalName));
		if (column == null) return;
		column.DeleteInDatabase();
	}

	private void assureWidget2()
	{
		var formView  = dataMigrationTaskExecutionEntity.FormViews.FirstOrDefault();
		var newWidget = formView?.AssureWidget(attribute2);
		if (newWidget == null) return;
		// Like the column, the widget takes int.MinValue so that it comes first.
		newWidget.SortKey = int.MinValue;
		newWidget.WriteToDatabase(true);
	}

	private void deleteWidget1()
	{
		var formView = dataMigrationTaskExecutionEntity.FormViews.FirstOrDefault();
		if (formView == null) return;
		var widget = formView.Widgets.FirstOrDefault(x => technicalName1.Equals(x.Attribute?.TechnicalName));
		if (widget == null) return;
		widget.DeleteInDatabase();
	}

	private void createAttribute2(int sortKey)
	{
		// The label is English when UserIsCore is set and German otherwise.
		attribute2          = dataMigrationTaskExecutionEntity.CreateReferenceByLoidAttribute(english ? "data migration task" : "Datenmigrationsaufgabe", technicalName2, dataMigrationTaskEntity, 1, false, true);
		attribute2.SortKey  = sortKey;
		attribute2.WriteToDatabase(true);
	}

	/// <summary>
	/// Hidden attributes are numbered from int.MinValue and the others from 0, each in SortKey
	/// order, jumping over skip. With skip 1, visible keys 3, 7 and 9 become 0, 2 and 3, so 1 stays
	/// free.
	/// </summary>
	private void renumberAttributes(int skip)
	{
		var attributes = dataMigrationTaskExecutionEntity.Attributes;
		var hiddenAttributes = attributes.Where(x => x.Hidden == true).OrderBy(x => x.SortKey).ToList();
		var counter = int.MinValue;
		foreach (var attribute in hiddenAttributes)
		{
			if (counter == skip) counter++;
			attribute.SortKey = counter++;
			attribute.WriteToDatabase(true);
		}
		
		var otherAttributes = attributes.Where(x => x.Hidden != true).OrderBy(x => x.SortKey).ToList();
		counter = 0;
		foreach (var attribute in otherAttributes)
		{
			if (counter == skip) counter++;
			attribute.SortKey = counter++;
			attribute.WriteToDatabase(true);
		}
	}

	private void init()
	{
		// Language choice for the new attribute's label.
		english = Conf.DatabaseSettings.UserIsCore;

		// Both lookups may return null; Run stops early when the execution entity is missing.
		dataMigrationTaskEntity =
			Object.ObjectByValue<Entity>(Names.Attributes.Entity.TechnicalName, technicalName1);
		dataMigrationTaskExecutionEntity =
			Object.ObjectByValue<Entity>(Names.Attributes.Entity.TechnicalName, "DataMigrationTaskExecution");
	}
}
