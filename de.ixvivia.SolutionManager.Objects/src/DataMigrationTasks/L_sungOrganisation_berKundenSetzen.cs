/*
 * Migration task that fills the empty Organisation column of Lösung rows that have a Kunde, using
 * two SQL updates in sequence.
 */
using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	/// <summary>
	/// Diese Migration setzt beim Lösungen die Organisation aus dem jeweiligen Kunden.
	/// </summary>
	public class LösungOrganisationÜberKundenSetzen  : IMigrationTask
	{
		public void Run()
		{
			// First pass copies the customer's organisation; a row stays null where its customer
			// has none.
			Database.ExecuteNonQuery("update l set l.Organisation=k.Organisation from Lösung l left outer join Kunde k on k.Id=l.Kunde where l.Kunde is not null and l.Organisation is null");
			// Second pass covers rows still null by matching an organisation whose Name equals the
			// customer's Name.
			Database.ExecuteNonQuery("update l set l.Organisation=o.Id from Lösung l left outer join Kunde k on k.Id=l.Kunde left outer join Organisation o on o.[Name]=k.[Name]where l.Kunde is not null and l.Organisation is null");
		}
	}
}
