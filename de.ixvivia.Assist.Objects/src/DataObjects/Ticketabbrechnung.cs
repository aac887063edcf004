/*
 * A billing record with a number Nr, a date range from DatumVon to DatumBis, a Dokument list of
 * Guids and two preformatted strings, next to the shared identity columns.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Ticketabbrechnung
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

        [Name("Nr.")]
        public int? Nr { get; set; }

        [Name("Datum von")]
        public DateTime? DatumVon { get; set; }

        [Name("Datum bis")]
        public DateTime? DatumBis { get; set; }

        public System.Collections.Generic.IList<Guid> Dokument { get; set; }

        /// <summary>
        /// ErstelltAmString and OrganisationAnzeige are plain strings beside typed fields, and no
        /// code in this class derives them from CreatedOn or from any organisation value.
        /// </summary>
        [Name("Erstellt am string")]
        public string ErstelltAmString { get; set; }

        [Name("Organisation Anzeige")]
        public string OrganisationAnzeige { get; set; }
    }
}
