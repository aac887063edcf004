/*
 * Organisation row for CSV mapping, with a Kunde Guid, a short form, contact data, display text
 * and a list of contact-person Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Organisation
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public System.Guid? Loid { get; set; }

        [Name("Erstellt am")]
        public System.DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public System.DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        public System.Guid? Kunde { get; set; }

        public string Kurzform { get; set; }

        /// <summary>
        /// Stored here as a plain string, whereas ParameterFürAnsprechpersonAuswahl refers to an
        /// e-mail address by Guid.
        /// </summary>
        [Name("E-Mail-Adresse")]
        public string EMailAdresse { get; set; }

        public string Telefonnummer { get; set; }

        public string Name { get; set; }

        public string Anzeige { get; set; }

        public System.Collections.Generic.IList<System.Guid> Ansprechpersonen { get; set; }

    }
}
