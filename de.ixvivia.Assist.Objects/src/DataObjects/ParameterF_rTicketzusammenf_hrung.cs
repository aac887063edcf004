/*
 * Carries two tickets, TicketA and TicketB, plus the list ErlaubteTickets, all as Guid values, in
 * a CsvHelper record whose German headers are set by [Name]. The leading columns ID, LOID,
 * Erstellt am, Aktualisiert am and Sortierschlüssel recur in the other record classes beside it.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class ParameterFürTicketzusammenführung
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public Guid? Loid { get; set; }

        [Name("Erstellt am")]
        public DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        [Name("Erlaubte Tickets")]
        public IList<Guid> ErlaubteTickets { get; set; }

        [Name("Ticket A")]
        public Guid? TicketA { get; set; }

        [Name("Ticket B")]
        public Guid? TicketB { get; set; }
    }
}
