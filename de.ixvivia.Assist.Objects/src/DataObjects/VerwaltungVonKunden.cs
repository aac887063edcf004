/*
 * A customer management record with Owner from "Besitzer", Suchbegriff and Mengenanzeige strings,
 * a Guid list, and a LöschenMöglich flag read from "Löschen möglich".
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class VerwaltungVonKunden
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

        public string Mengenanzeige { get; set; }

        /// <summary>
        /// The list property is Kunden, but its column header is the singular "Kunde", so the CSV
        /// data uses that header.
        /// </summary>
        [Name("Kunde")]
        public IList<Guid> Kunden { get; set; }

        [Name("Löschen möglich")]
        public bool? LöschenMöglich { get; set; }
    }
}
