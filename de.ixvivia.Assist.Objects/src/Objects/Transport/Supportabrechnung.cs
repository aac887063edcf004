/*
 * CSV row for support billing. Every field is kept as text.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.Objects.Transport
{
    public class Supportabrechnung
    {
        [Name("Ticket")]
        public string? Ticket { get; set; }
        [Name("Beschreibung")]
        public string? Beschreibung { get; set; }
        [Name("Minuten")]
        public string? Minuten { get; set; }
        [Name("Art")]
        public string? Art { get; set; }
        [Name("Gutschreibung")]
        public string? Gutschreibung { get; set; }
        /// <summary>
        /// Kunde is mapped to a column with an empty header name.
        /// </summary>
        [Name("")]
        public string? Kunde { get; set; }
    }
}
