/*
 * Points each ticket at the organisation whose customer equals the ticket's customer. It does this
 * with one SQL update built from the shared table and column name constants.
 */
using System;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;

using de.ixvivia.Assist.Objects.Names;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.DataMigrationTasks {
  public class KundenZuOrganisationWechseln : IMigrationTask {
    #region Constructors

    public KundenZuOrganisationWechseln () {
    }
    #endregion
    #region IMigrationTask Members

    public void Run () {
      // The join is an inner join, so a ticket with no matching organisation keeps its current
      // value. If several organisations share one customer, this statement does not fix which one
      // a ticket receives.
      String cCommand =
        $"update t\r\n" +
        $"set t.{Attributes.Ticket.Organisation} = o.{Attributes.Organisation.Id}\r\n" +
        $"from {DatabaseTables.Ticket} t\r\n" +
        $"join {DatabaseTables.Organisation} o on o.{Attributes.Organisation.Kunde} = t.{Attributes.Ticket.Kunde}\r\n" +
        $"where o.{Attributes.Organisation.Kunde} = t.{Attributes.Ticket.Kunde}";
      Database.ExecuteNonQuery (cCommand);
    }
    #endregion
  }
}
