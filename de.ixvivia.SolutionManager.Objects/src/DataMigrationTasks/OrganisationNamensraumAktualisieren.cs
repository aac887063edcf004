/*
 * Migration task that makes every organisation update its namespace and then saves it, one
 * organisation at a time.
 */
using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.SolutionManager.Objects.Objects;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	/// <summary>
	/// Diese Migration stellt sicher, dass jede Organisation einen Namensraum hat.
	/// </summary>
    public class OrganisationNamensraumAktualisieren  : IMigrationTask
	{
		public void Run()
		{
			foreach (var organisation in de.ixvivia.SolutionManager.Objects.Objects.OrganisationBase.AllObjects())
			{
				// The update must precede the write; reversing them would save the old namespace.
				organisation.UpdateNamensraum();
				organisation.WriteToDatabase();
			}
		}
	}
}
