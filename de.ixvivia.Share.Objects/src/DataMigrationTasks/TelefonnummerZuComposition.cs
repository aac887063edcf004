/*
 * Migration task whose Run creates six Verwendungskategorie objects, each with a fixed
 * Bezeichnung, and stores each one at once. The set is three base categories (business, home
 * office, private) and three mobile variants. Nothing checks for categories that already exist, so
 * every run adds another six.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.DataMigrationTasks
{
    public class TelefonnummerZuComposition : Charis.Interfaces.IMigrationTask
    {
        public void Run()
        {
            createVerwendungskategorien();
        }

        private void createVerwendungskategorien()
        {
            // Each category is created, labelled and written before the next one is built. If a
            // later write fails, the earlier categories stay stored.
            Verwendungskategorie verwendungskategorie1 = Object.NewObject<Verwendungskategorie>();
            verwendungskategorie1.Bezeichnung = "geschäftlich";
            verwendungskategorie1.WriteToDatabase(true);

            Verwendungskategorie verwendungskategorie2 = Object.NewObject<Verwendungskategorie>();
            verwendungskategorie2.Bezeichnung = "Homeoffice";
            verwendungskategorie2.WriteToDatabase(true);

            Verwendungskategorie verwendungskategorie3 = Object.NewObject<Verwendungskategorie>();
            verwendungskategorie3.Bezeichnung = "privat";
            verwendungskategorie3.WriteToDatabase(true);

            // The three mobile labels are separate categories, not flags added to the ones above.
            Verwendungskategorie verwendungskategorie4 = Object.NewObject<Verwendungskategorie>();
            verwendungskategorie4.Bezeichnung = "mobil";
            verwendungskategorie4.WriteToDatabase(true);

            Verwendungskategorie verwendungskategorie5 = Object.NewObject<Verwendungskategorie>();
            verwendungskategorie5.Bezeichnung = "mobil geschäftlich";
            verwendungskategorie5.WriteToDatabase(true);

            Verwendungskategorie verwendungskategorie6 = Object.NewObject<Verwendungskategorie>();
            verwendungskategorie6.Bezeichnung = "mobil privat";
            verwendungskategorie6.WriteToDatabase(true);
        }

    }
}
