/*
 * Fills DefaultViewBehavior from DefaultBehavior in one SQL update, stamping UpdatedOn.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using System.Linq;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssignDefaultViewBehaviorFromDefaultBehavior : IMigrationTask
    {
        public void Run()
        {
            // Each widget with a default behavior but no default view behavior gets the view
            // behavior whose Behavior is that default; because of the inner joins, widgets without
            // a matching form view, attribute or view behavior row are left untouched.
            Database.ExecuteNonQuery($@"update fvw
set
	fvw.{Attributes.FormViewWidget.DefaultViewBehavior}=vb.Id,
	fvw.{Attributes.FormViewWidget.UpdatedOn}=getdate()
from
	{DatabaseTables.FormViewWidget} fvw 
	inner join {DatabaseTables.FormView} fv on fv.{Attributes.FormView.Id} = fvw.{Attributes.FormViewWidget.FormView}
	inner join {DatabaseTables.Attribute} a on a.id = fvw.{Attributes.FormViewWidget.Attribute}
	inner join {DatabaseTables.ViewBehavior} vb on vb.{Attributes.ViewBehavior.Behavior}=fvw.{Attributes.FormViewWidget.DefaultBehavior}
where
	fvw.{Attributes.FormViewWidget.DefaultBehavior} is not null
	and fvw.{Attributes.FormViewWidget.DefaultViewBehavior} is null");
		}
    }
}
