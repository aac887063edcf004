/*
 * Turns on font name and font size for every form view widget whose widget type has the given
 * Loid.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class EnabledFontProperties : IMigrationTask
    {
        public void Run()
        {
            // Any failure of the update is swallowed, so the task ends quietly either way.
            try
            {
                const string sql = @"update fvw
set
	fvw.IsFontNameEnabled=1,
	fvw.IsFontSizeEnabled=1
from
	FormViewWidget fvw
	inner join WidgetType wt on wt.Id=fvw.WidgetType
where
	wt.Loid='7BAB82B3-4617-471D-BC19-FF34375AEC7F'";
                Database.ExecuteNonQuery(sql);
            }
            catch
            {
                // ignore
            }
        }
    }
}
