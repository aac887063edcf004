/*
 * Next to Owner from "Besitzer", this record holds a Suchbegriff string and single Guid fields
 * Kunde, Lösung and Ereignistyp. It also carries a DatumVon to DatumBis pair, three nullable
 * flags, an Anzeige string and an Ereignisse list of Guids.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class VerwaltungVonEreignisse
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

        [Name("Besitzer")]
        public Guid? Owner { get; set; }
        
        public string Suchbegriff { get; set; }

        public Guid? Kunde { get; set; }

        public Guid? Lösung { get; set; }

        public Guid? Ereignistyp { get; set; }

        [Name("Datum von")]
        public DateTime? DatumVon { get; set; }

        [Name("Datum bis")]
        public DateTime? DatumBis { get; set; }

        /// <summary>
        /// Fakturiert, Gutgeschrieben and Behandelt are bool?, so each has three states: true,
        /// false, and null when unset.
        /// </summary>
        public bool? Fakturiert { get; set; }

        public bool? Gutgeschrieben { get; set; }

        public bool? Behandelt { get; set; }

        public string Anzeige { get; set; }

        public IList<Guid> Ereignisse { get; set; }
    }
}
