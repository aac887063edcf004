/*
 * Sets IsFontNameEnabled and IsFontSizeEnabled to 1 on form view widgets of the widget type with
 * one fixed Loid. Any exception from the update is ignored.
 */
using System;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class EnabledFontProperties : IMigrationTask
{
	public void Run()
	{
		try
		{
			var sql = """
			          update fvw
			          set
			          	fvw.IsFontNameEnabled=1,
			          	fvw.IsFontSizeEnabled=1
			          from
			          	FormViewWidget fvw
			          	inner join WidgetType wt on wt.Id=fvw.WidgetType
			          where
			          	wt.Loid='7BAB82B3-4617-471D-BC19-FF34375AEC7F'
			          """;
			Database.ExecuteNonQuery(sql);
		}
		catch (Exception)
		{
		}
	}
}
