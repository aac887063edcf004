/*
 * Loads every Ereignis object, recomputes its color with the billing-status update and stores each
 * one again, one object at a time.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

using de.ixvivia.Assist.Objects.Objects;

namespace de.ixvivia.Assist.Objects.DataMigrationTasks
{
  public class StatusfarbeSetzenBeiEreignissen : IMigrationTask
  {
    #region Constructors
    public StatusfarbeSetzenBeiEreignissen ()
    {
    }
    #endregion
    #region IMigrationTask Members

    public void Run ()
    {
      IList<Ereignis> lAlleEreignisse = de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Ereignis> ((DatabaseSettings) null);
      // A null list returns at once. With an empty list the loop simply writes nothing.
      if (lAlleEreignisse == null) return;

      foreach (Ereignis loEreignis in lAlleEreignisse) {
        loEreignis.UpdateFarbeFürAbrechnungsstatus();
        // Saving inside the loop means an exception stops the run with the earlier events already
        // written.
        loEreignis.WriteToDatabase (true);
      }
    }
    #endregion
  }
}
