namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Ticketabbrechnung declares no operations of its own.
  /// </summary>
  internal interface ITicketabbrechnung
  {
  }
}
