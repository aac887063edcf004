/*
 * Migration task whose Run creates six new Verwendungskategorie objects, one per fixed
 * Bezeichnung, and writes each one to the database straight after setting its Bezeichnung. It does
 * not look up existing categories, so every run adds six more.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.DataMigrationTasks
{
	public class TelefonnummerZuComposition : IMigrationTask
	{
		public void Run()
		{
			createVerwendungskategorien();
		}

		/// <summary>
		/// Erstellt die Verwendungskategorien.
		/// </summary>
		private void createVerwendungskategorien()
		{
			var verwendungskategorie = Object.NewObject<Verwendungskategorie>();
			verwendungskategorie.Bezeichnung = "geschäftlich";
			verwendungskategorie.WriteToDatabase(true);

			// The variable is reused, but NewObject returns a new object each time. The object
			// already written stays as it is, and the six categories are saved in this order.
			verwendungskategorie = Object.NewObject<Verwendungskategorie>();
			verwendungskategorie.Bezeichnung = "Homeoffice";
			verwendungskategorie.WriteToDatabase(true);

			verwendungskategorie = Object.NewObject<Verwendungskategorie>();
			verwendungskategorie.Bezeichnung = "privat";
			verwendungskategorie.WriteToDatabase(true);

			verwendungskategorie = Object.NewObject<Verwendungskategorie>();
			verwendungskategorie.Bezeichnung = "mobil";
			verwendungskategorie.WriteToDatabase(true);

			verwendungskategorie = Object.NewObject<Verwendungskategorie>();
			verwendungskategorie.Bezeichnung = "mobil geschäftlich";
			verwendungskategorie.WriteToDatabase(true);

			verwendungskategorie = Object.NewObject<Verwendungskategorie>();
			verwendungskategorie.Bezeichnung = "mobil privat";
			verwendungskategorie.WriteToDatabase(true);
		}
	}
}
