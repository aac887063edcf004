/*
 * Loads every Ereignis object, recomputes its color from its billing status and writes each one
 * back to the database.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

using de.ixvivia.Assist.Objects.Objects;

namespace de.ixvivia.Assist.Objects.DataMigrationTasks
{
  public class FarbeFürEreignisseSetzen : IMigrationTask
  {
    #region Constructors
    public FarbeFürEreignisseSetzen ()
    {
    }
    #endregion
    #region IMigrationTask Members

    public void Run ()
    {
      IList<Ereignis> lAlleEreignisse = de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Ereignis> ((DatabaseSettings) null);
      // A null result ends the task without writing anything. An empty list also writes nothing.
      if (lAlleEreignisse == null) return;

      foreach (Ereignis loEreignis in lAlleEreignisse) {
        loEreignis.UpdateFarbeFürAbrechnungsstatus();
        // Each event is saved right after its own color update, so an exception partway through
        // leaves the earlier events already written.
        loEreignis.WriteToDatabase (true);
      }
    }
    #endregion
  }
}
