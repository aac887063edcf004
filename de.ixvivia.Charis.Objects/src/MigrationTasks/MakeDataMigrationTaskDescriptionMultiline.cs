/*
 * Shows the Description widget of the DataMigrationTask entity with its label on top and four
 * rows, updating every form view widget bound to that attribute.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class MakeDataMigrationTaskDescriptionMultiline : IMigrationTask
    {
        public void Run()
        {
            // Errors are swallowed, so the task ends without failing.
            try
            {
                var sql = @"update fvw set fvw.LabelOnTop=1, fvw.Rows=4 from FormViewWidget fvw inner join Attribute a on a.Id=fvw.Attribute inner join Entity e on e.Id=a.Entity where e.TechnicalName='DataMigrationTask' and a.TechnicalName='Description'";
                Database.ExecuteNonQuery(sql);
            }
            catch
            {
            }
        }
    }
}
