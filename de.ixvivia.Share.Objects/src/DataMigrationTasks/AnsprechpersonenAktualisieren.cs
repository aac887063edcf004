/*
 * Migration task that takes the Ansprechperson objects returned by AllObjects, calls Aktualisieren
 * on each, then writes each one back with WriteToDatabase(true).
 */
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.DataMigrationTasks
{
   public class AnsprechpersonenAktualisieren : Charis.Interfaces.IMigrationTask
   {
      public void Run()
      {
         IList<Ansprechperson> ansprechpersonen = Charis.Objects.Abstract.Object.AllObjects<Ansprechperson>(null);
         // A null or empty result ends the task early, so nothing is written.
         if (ansprechpersonen == null || !ansprechpersonen.Any()) { return; }
         foreach (Ansprechperson item in ansprechpersonen)
         {
            item.Aktualisieren();
            item.WriteToDatabase(true);
         }
      }

   }
}
