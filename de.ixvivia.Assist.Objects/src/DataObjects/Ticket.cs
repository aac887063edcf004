/*
 * A ticket as one CsvHelper record: identity and timestamp columns, Nummer and Titel strings,
 * single Guid fields such as Organisation, Lösung or Kunde, and Guid lists for MöglicheLösungen
 * and Ereignisse. Multi-word German headers are bound through [Name], and the remaining properties
 * bind by their own names.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Ticket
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

        public string Nummer { get; set; }

        public string Titel { get; set; }

        public Guid? Organisation { get; set; }

        [Name("Mögliche Lösungen")]
        public System.Collections.Generic.IList<Guid> MöglicheLösungen { get; set; }

        public Guid? Lösung { get; set; }

        public Guid? Dringlichkeit { get; set; }

        public Guid? Abrechenbarkeit { get; set; }

        public System.Collections.Generic.IList<Guid> Ereignisse { get; set; }

        /// <summary>
        /// TabellenfokusEreignis is a single Guid next to the Ereignisse list, and nothing in this
        /// class checks that it is one of the list's entries.
        /// </summary>
        [Name("Tabellenfokus Ereignis")]
        public Guid? TabellenfokusEreignis { get; set; }

        [Name("Hat Handlungsbedarf")]
        public bool? HatHandlungsbedarf { get; set; }

        [Name("Zeitpunkt des letzten Ereignisses")]
        public DateTime? ZeitpunktDesLetztenEreignisses { get; set; }

        /// <summary>
        /// ZusammengeführtMit and GesplittetMit are nullable Guids, so null means that no value is
        /// set.
        /// </summary>
        [Name("Zusammengeführt mit")]
        public Guid? ZusammengeführtMit { get; set; } 

        [Name("Gesplittet mit")]
        public Guid? GesplittetMit { get; set; }

        public string Hintergrundfarbe { get; set; }

        public int? Gesamtaufwand { get; set; }

        public Guid? Kunde { get; set; }

        public bool? Aufschlag { get; set; }
    }
}
