/*
 * Declares the list of tickets allowed for a ticket merge.
 */
using System.Collections.Generic;

using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IParameterFürTicketzusammenführung 
  {
    IList<Ticket> GetErlaubteTickets ();
  }
}
