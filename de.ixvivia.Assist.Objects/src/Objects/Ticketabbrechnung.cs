/*
 * Declares no members of its own; everything comes from TicketabbrechnungBase.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Assist.Objects.Objects;

public class Ticketabbrechnung(): TicketabbrechnungBase, ITicketabbrechnung
{
    
}
