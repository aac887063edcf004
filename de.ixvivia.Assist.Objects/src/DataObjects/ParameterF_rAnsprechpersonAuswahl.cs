/*
 * Parameter row for choosing a contact person. It holds the chosen person and e-mail address as
 * Guids, string copies of organisation, name and address, and the lists of Guids a choice may be
 * taken from.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class ParameterFürAnsprechpersonAuswahl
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

        public System.Guid? Ansprechperson { get; set; }

        [Name("E-Mail-Adresse")]
        public System.Guid? EMailAdresse { get; set; }

        public string Organisation { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// String form of the address, kept beside the EMailAdresse Guid. The two are independent
        /// properties that callers must fill separately.
        /// </summary>
        [Name("E-Mail-Adresse string")]
        public string EMailAdresseString { get; set; }

        [Name("Erlaubte E-Mail-Adressen")]
        public System.Collections.Generic.IList<System.Guid> ErlaubteEMailAdressen { get; set; }

        [Name("Erlaubte Ansprechpersonen")]
        public System.Collections.Generic.IList<System.Guid> ErlaubteAnsprechpersonen { get; set; }

    }
}
