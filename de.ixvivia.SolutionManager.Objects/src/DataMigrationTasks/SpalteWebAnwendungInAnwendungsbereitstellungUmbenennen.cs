using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	/// <summary>
	/// Diese Migration benennt die Spalte WebAnwendung in der Tabelle Dokument in Anwendungsbereitstellung um.
	/// </summary>
    public class SpalteWebAnwendungInAnwendungsbereitstellungUmbenennen  : IMigrationTask
	{
		public void Run()
		{
			// Drops the target column first so the rename does not collide with it. Any data in
			// that column is lost.
			Database.ExecuteNonQuery("alter table [Dokument] drop column [Anwendungsbereitstellung]");
			Database.ExecuteNonQuery("exec sp_rename 'dbo.Dokument.WebAnwendung', 'Anwendungsbereitstellung', 'COLUMN'");
		}
	}
}
