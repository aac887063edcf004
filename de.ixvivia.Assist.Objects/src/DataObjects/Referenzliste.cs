/*
 * Holds one reference-list filter row mapped to CSV columns through CsvHelper's Name attributes.
 * Every property is nullable, so a value that is left unset stays null.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    /// <summary>
    /// Filter record for a reference list, limited by date range and organisation.
    /// </summary>
    public class Referenzliste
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

        [Name("Datum von")]
        public DateTime? DatumVon { get; set; }

        [Name("Datum bis")]
        public DateTime? DatumBis { get; set; }

        /// <summary>
        /// The column header and the property name differ, so renaming the property keeps the CSV
        /// column unchanged.
        /// </summary>
        [Name("Melbetro einbeziehen")]
        public bool? ProluxEinbeziehen { get; set; }

        /// <summary>
        /// Without a Name attribute, CsvHelper matches this column by the property name.
        /// </summary>
        public Guid? Organisation { get; set; }

        [Name("Dates present")]
        public bool? DatesPresent { get; set; }
    }
}
