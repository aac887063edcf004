/*
 * Configuration record holding the own organisation, the channel used for e-mail, prefix and
 * suffix strings for ticket numbers and ticket references, CSS text for unformatted e-mails and a
 * default country. Each referenced item is held as a Guid.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class KonfigurationShare
    {
        [JsonPropertyName("id")] [Name("ID")] 
        public int? Id { get; set; }

        [JsonPropertyName("loid")] [Name("LOID")] 
        public Guid? Loid { get; set; }

        [JsonPropertyName("createdOn")] [Name("created on")] 
        public DateTime? CreatedOn { get; set; }

        [JsonPropertyName("updatedOn")] [Name("updated on")] 
        public DateTime? UpdatedOn { get; set; }

        [JsonPropertyName("sortKey")] [Name("sort key")] 
        public int? SortKey { get; set; }

        [JsonPropertyName("eigeneOrganisation")] [Name("Eigene Organisation")]
        public Guid? EigeneOrganisation { get; set; }

        [JsonPropertyName("kanalFürEMail")] [Name("Kanal für E-Mail")]
        public Guid? KanalFürEMail { get; set; }

        /// <summary>
        /// The four prefix and suffix strings are independent. An empty or null value is stored as
        /// is, and this class does not combine them with a ticket number.
        /// </summary>
        [JsonPropertyName("ticketnummerPräfix")] [Name("Ticketnummer-Präfix")]
        public string TicketnummerPräfix { get; set; }

        [JsonPropertyName("ticketnummerSuffix")] [Name("Ticketnummer-Suffix")]
        public string TicketnummerSuffix { get; set; }

        [JsonPropertyName("ticketverweisPräfix")] [Name("Ticketverweis-Präfix")]
        public string TicketverweisPräfix { get; set; }

        [JsonPropertyName("ticketverweisSuffix")] [Name("Ticketverweis-Suffix")]
        public string TicketverweisSuffix { get; set; }

        /// <summary>
        /// The JSON key lowers only the first letter, giving "cSSFürUnformatierteEMails", which
        /// incoming JSON must match exactly.
        /// </summary>
        [JsonPropertyName("cSSFürUnformatierteEMails")] [Name("CSS für unformatierte E-Mails")]
        public string CSSFürUnformatierteEMails { get; set; }

        [JsonPropertyName("standardland")]
        public Guid? Standardland { get; set; }
    }
}
