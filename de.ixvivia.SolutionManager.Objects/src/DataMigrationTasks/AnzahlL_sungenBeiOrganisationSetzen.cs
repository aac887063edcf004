/*
 * Migration task that loads every Organisation, has each recompute its count of assigned
 * solutions, then saves it; recounting before the write ensures the stored value is the fresh one.
 */
using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;
using System.Linq;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	/// <summary>
	/// Diese Migration aktualisiert in allen Organisationen die Anzahl an zugeordneten Lösungen.
	/// </summary>
	public class AnzahlLösungenBeiOrganisationSetzen : IMigrationTask
	{
		public void Run()
		{
			var	organisationen =
					de.ixvivia.SolutionManager.Objects.Objects.Organisation
							.AllObjects<de.ixvivia.SolutionManager.Objects.Objects.Organisation>();
			// A null or empty result ends the run before any organisation is touched or written.
			if (organisationen == null || organisationen.Any() == false)

				return;
			foreach (var organisation in organisationen)
			{
				organisation.UpdateAnzahlLösungen();
				organisation.WriteToDatabase();
			}
		}
	}
}
