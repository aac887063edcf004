/*
 * Loads every Aufgabe object, calls Aktualisieren on each and writes it back to the database; a
 * null or empty result ends the run early.
 */
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Progress.Objects.Objects;

namespace de.ixvivia.Progress.Objects.DataMigrationTasks
{
    public class AufgabenAktualisieren : IMigrationTask
    {
        public void Run()
        {
            var aufgaben = Object.AllObjects<Aufgabe>();

            if (aufgaben == null || !aufgaben.Any()) return;

            foreach (var aufgabe in aufgaben)
            {
                aufgabe.Aktualisieren();
                // Writing after Aktualisieren keeps whatever that call changed on the object.
                aufgabe.WriteToDatabase(true);
            }
        }
    }
}
