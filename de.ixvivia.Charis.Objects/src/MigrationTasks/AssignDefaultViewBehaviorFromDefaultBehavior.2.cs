/*
 * Runs one SQL update that sets a FormViewWidget's DefaultViewBehavior to the ViewBehavior whose
 * Behavior matches the widget's DefaultBehavior, and stamps UpdatedOn.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AssignDefaultViewBehaviorFromDefaultBehavior : IMigrationTask
{
	public void Run()
	{
		// Only widgets with a DefaultBehavior and no DefaultViewBehavior yet are updated. The
		// inner joins also require an existing FormView and Attribute row.
		var sql = $"""
		           update fvw
		           set
		           	fvw.DefaultViewBehavior=vb.Id,
		           	fvw.UpdatedOn=getdate()
		           from
		           	{DatabaseTables.FormViewWidget} fvw 
		           	inner join FormView fv on fv.Id = fvw.FormView
		           	inner join Attribute a on a.id = fvw.Attribute
		           	inner join ViewBehavior vb on vb.Behavior=fvw.DefaultBehavior
		           where
		           	fvw.DefaultBehavior is not null
		           	and fvw.DefaultViewBehavior is null
		           """;
		Database.ExecuteNonQuery(sql);
	}
}
