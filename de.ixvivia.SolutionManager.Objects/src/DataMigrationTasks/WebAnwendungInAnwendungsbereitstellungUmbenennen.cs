using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	/// <summary>
	/// Diese Migration benennt die alte Tabelle WebAnwendung in Anwendungsbereitstellung um.
	/// </summary>
    public class WebAnwendungInAnwendungsbereitstellungUmbenennen  : IMigrationTask
	{
		public void Run()
		{
			// The existing target table is dropped before the rename, so its rows are lost and the
			// old table takes its name.
			Database.ExecuteNonQuery("drop table Anwendungsbereitstellung");
			Database.ExecuteNonQuery("exec sp_rename 'dbo.WebAnwendung', 'Anwendungsbereitstellung'");
		}
	}
}
