/*
 * Selects form view widgets that have no WidgetType, whose WidgetClass starts with
 * de.ixvivia.Charis.Widgets. and whose AttributeType row exists. It lets each widget set its type
 * via AssureWidgetType and saves it.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AssureWidgetType : IMigrationTask
{
	public void Run()
	{
		try
		{
			var sql = $"""
			           select
			           	{FormViewWidgetBase.GetColumnNamesAsString("fvw")}
			           from
			           	{FormViewWidgetBase.TableName} fvw
			           	inner join AttributeType at on at.Id=fvw.AttributeType
			           where
			           	fvw.WidgetType is null
			           	and fvw.WidgetClass like 'de.ixvivia.Charis.Widgets.%'
			           """;
			IList<FormViewWidget> widgets = FormViewWidgetBase.ObjectsUsingSql(sql);
			if (widgets != null)
			{
				foreach (var widget in widgets)
				{
					widget.AssureWidgetType();
					widget.WriteToDatabase(true);
				}
			}
		}
		catch (Exception)
		{
		}
	}
}
