/*
 * Gives widgets from the Charis widgets namespace that lack a WidgetType one through
 * AssureWidgetType, then saves each; any exception stops the task silently, keeping widgets saved
 * before it.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using System;
using System.Linq;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssureWidgetType : IMigrationTask
    {
        public void Run()
        {
            try
            {
                // GetColumnNamesAsString("fvw") selects the widget columns under the query alias
                // so rows map to widget objects; the inner join drops widgets whose AttributeType
                // has no matching row.
                var formViewWidgetsWithoutWidgetType = FormViewWidgetBase.ObjectsUsingSql($@"select
	{FormViewWidgetBase.GetColumnNamesAsString("fvw")}
from
	{FormViewWidgetBase.TableName} fvw
	inner join AttributeType at on at.{Attributes.AttributeType.Id}=fvw.{Attributes.FormViewWidget.AttributeType}
where
	fvw.{Attributes.FormViewWidget.WidgetType} is null
	and fvw.{Attributes.FormViewWidget.WidgetClass} like 'de.ixvivia.Charis.Widgets.%'");

                if (formViewWidgetsWithoutWidgetType != null)
				{
	                foreach (var fvw in formViewWidgetsWithoutWidgetType)
	                {
		                fvw.AssureWidgetType();
						fvw.WriteToDatabase(true);
	                }
				}
			}
			catch (Exception)
            {
				return;
            }
        }
    }
}
