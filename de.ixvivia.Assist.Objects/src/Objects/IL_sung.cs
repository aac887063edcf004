/*
 * Declares a nullable count of active tickets for a solution.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface ILösung 
  {
    int? GetAktiveTickets ();
  }
}
