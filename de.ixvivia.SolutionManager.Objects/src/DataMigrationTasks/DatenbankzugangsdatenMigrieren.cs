/*
 * Migration task that moves the host and database name stored directly on each solution of the
 * user database into that solution's model and user database objects, switching them to integrated
 * security. Each database object is written first. Only then are the four source fields cleared
 * and the solution saved, so the values reach their new objects before they are erased from the
 * solution.
 */
using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	///<summary>
	///Diese Migration hebt die in der Lösung gespeicherten, nicht aufgelösten Datenbankzugangsdaten auf und speicher sie in die dafür vorgesehenen Objekte.
	///</summary>
	public class DatenbankzugangsdatenMigrieren : IMigrationTask
	{
		public void Run()
		{
			foreach (var lösung in de.ixvivia.SolutionManager.Objects.Objects.LösungBase.AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings.UserDatabase))
			{
				// A null, empty or whitespace host skips the copy and leaves that database object
				// as it was.
				if (string.IsNullOrWhiteSpace(lösung.ModelldatenbankHost) == false)
				{
					var modelldatenbank = lösung.Modelldatenbank;
					modelldatenbank.Servername = lösung.ModelldatenbankHost;
					modelldatenbank.Datenbankname = lösung.Modelldatenbankname;
					modelldatenbank.IntegrierteSicherheit = true;
					modelldatenbank.WriteToDatabase();
				}
				if (string.IsNullOrWhiteSpace(lösung.UserdatenbankHost) == false)					
				{
					var userdatenbank = lösung.Userdatenbank;
					userdatenbank.Servername = lösung.UserdatenbankHost;
					userdatenbank.Datenbankname = lösung.Userdatenbankname;
					userdatenbank.IntegrierteSicherheit = true;
					userdatenbank.WriteToDatabase();
				}
				// These fields are cleared for every solution, including ones where both hosts
				// were blank and nothing was copied.
				lösung.ModelldatenbankHost = null;
				lösung.Modelldatenbankname = null;
				lösung.UserdatenbankHost = null;
				lösung.Userdatenbankname = null;
				lösung.WriteToDatabase();
			}
		}
	}
}
