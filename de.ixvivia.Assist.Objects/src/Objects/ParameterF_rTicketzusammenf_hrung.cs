/*
 * Lists the Ticket values that may be chosen alongside TicketB, leaving out TicketB itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

public class ParameterFürTicketzusammenführung(): ParameterFürTicketzusammenführungBase, IParameterFürTicketzusammenführung
{
    /// <summary>
    /// Every ticket except TicketB; if TicketB is unset the result is an empty list, not null.
    /// </summary>
    public override System.Collections.Generic.IList<Ticket> GetErlaubteTickets()
    {
        if (TicketB is null)
            return Enumerable.Empty<Ticket>().ToList();
        
        StringBuilder sql = new();

        sql.AppendLine($"""
                        select *
                        from {DatabaseTables.Ticket}
                        """);
        // The Id is written into the text, so TicketB.Id 12 gives where Id != 12. No order by
        // follows, so the rows come in the order the database returns them.
        sql.AppendLine($"""
                        where {Attributes.Ticket.Id} != {TicketB.Id}
                        """);

        return Object.ObjectsUsingSql<Ticket>(sql.ToString(), null);
    }
}
