/*
 * Migration task whose Run body is empty, so executing it reads and changes no data.
 */
using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
    public class StammverzeichnisFürLösungenHostAbhängigMachen  : IMigrationTask
	{
		public void Run()
		{
		}
	}
}
