/*
 * Migration task that runs one SQL update.
 */
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.DataMigrationTasks
{
    public class EMailAdresseBeiKommunikationspartnerSetzen : Charis.Interfaces.IMigrationTask
    {
        public void Run()
        {
            // Only Kommunikationspartner rows whose EMailAdresse is null get an EMailAdresse Id
            // from their Ansprechperson. Because of the left outer join, a person with no address
            // leaves the column null.
            Charis.Objects.Database.ExecuteNonQuery(@"update kp set kp.EMailAdresse=ema.Id from Kommunikationspartner kp inner join Ansprechperson ap on ap.Id=kp.Ansprechperson left outer join EMailAdresse ema on ema.Ansprechperson=ap.Id where kp.EMailAdresse is null");
        }
    }
}
