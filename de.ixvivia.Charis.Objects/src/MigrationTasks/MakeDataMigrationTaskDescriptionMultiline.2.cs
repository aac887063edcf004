/*
 * Migration running one SQL update that sets LabelOnTop to 1 and Rows to 4 on the form view
 * widgets of the Description attribute of the DataMigrationTask entity, joined through Attribute
 * and Entity.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class MakeDataMigrationTaskDescriptionMultiline : IMigrationTask {
        public void Run() {
            try {
                Database.ExecuteNonQuery("update fvw set fvw.LabelOnTop=1, fvw.Rows=4 from FormViewWidget fvw inner join Attribute a on a.Id=fvw.Attribute inner join Entity e on e.Id=a.Entity where e.TechnicalName='DataMigrationTask' and a.TechnicalName='Description'");
            }
            catch (Exception ex) {
                // ignore all exceptions at this point
            }
        }
    }
}
