/*
 * Migration task that loads every Ansprechperson, returns early when the result is null or empty,
 * and otherwise calls Aktualisieren on each one and then saves it with WriteToDatabase(true).
 */
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.DataMigrationTasks
{
	/// <summary>
	/// Ansprechperson aktualisieren.
	/// </summary>
	public class AnsprechpersonenAktualisieren : IMigrationTask
	{
		public void Run()
		{
			var ansprechpersonen = Object.AllObjects<Ansprechperson>();
			if (ansprechpersonen == null || ansprechpersonen.Any() == false)
				return;

			foreach (var ansprechperson in ansprechpersonen)
			{
				ansprechperson.Aktualisieren();
				ansprechperson.WriteToDatabase(true);
			}
		}
	}
}
