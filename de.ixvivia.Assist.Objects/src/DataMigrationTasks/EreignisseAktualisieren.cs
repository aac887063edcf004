/*
 * Fills in missing customer and solution display texts on events with one SQL update. It walks
 * from each event to its ticket and then to that ticket's customer and solution.
 */
using System;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;

namespace de.ixvivia.Assist.Objects.DataMigrationTasks {
  public class EreignisseAktualisieren : IMigrationTask {
    #region Constructors

    public EreignisseAktualisieren () {
    }
    #endregion
    #region IMigrationTask Members

    public void Run () {
      // Both columns are rewritten on every selected row, even when only one of them was null. An
      // event without a matching ticket, customer or solution gets NULL from the left outer joins,
      // so it matches the where clause again on the next run.
      String cCommand =
        $"update e\r\n" +
        "set\r\n" +
        "	e.KundeAnzeige=k.Anzeige,\r\n" +
        "	e.LösungAnzeige=l.[Name]\r\n" +
        "from\r\n" +
        "	Ereignis e\r\n" +
        "	left outer join TIcket t on t.Id=e.Ticket\r\n" +
        "	left outer join Kunde k on k.Id=t.Kunde\r\n" +
        "	left outer join Lösung l on l.Id=t.Lösung\r\n" +
        "where\r\n" +
        "	e.KundeAnzeige is null\r\n" +
        "	or e.LösungAnzeige is null";
      Database.ExecuteNonQuery (cCommand);
    }
    #endregion
  }
}
