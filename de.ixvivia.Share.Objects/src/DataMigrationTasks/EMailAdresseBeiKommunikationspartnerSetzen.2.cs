using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;

namespace de.ixvivia.Share.Objects.DataMigrationTasks
{
	/// <summary>
	/// Beim Kommunikationspartner, dessen Ansprechperson eine E-Mail-Adresse besitzt, wird die E-Mail-Adresse gesetzt.
	/// </summary>
	public class EMailAdresseBeiKommunikationspartnerSetzen : IMigrationTask
	{
		public void Run()
		{
			// Only partners whose EMailAdresse is null are touched. A person without address
			// leaves it null. With several addresses, which one is written is not determined by
			// this statement.
			var sql = "update kp set kp.EMailAdresse=ema.Id from Kommunikationspartner kp inner join Ansprechperson ap on ap.Id=kp.Ansprechperson left outer join EMailAdresse ema on ema.Ansprechperson=ap.Id where kp.EMailAdresse is null";
			Database.ExecuteNonQuery(sql);
		}
	}
}
