/*
 * CSV row for a reference list, with the Nummer and Titel columns.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.Objects.Transport
{
    public class ReferenzlisteTransport
    {
        [Name("Nummer")]
        public string? Nummer { get; set; }
        [Name("Titel")]
        public string? Titel { get; set; }
    }
}
