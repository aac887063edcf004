using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace de.ixvivia.Share.Objects.DataObjects
{
    /// <summary>
    /// Data information about a contact.
    /// </summary>
    public class Ansprechperson
    {
        /// <summary>
        /// The ordinal Identification within the database.
        /// </summary>
        [Name("ID")]
        [JsonPropertyName("id")]
        public Nullable<int> Id { get; set; }
        /// <summary>
        /// The globally unique identifier within the case of a database migration.
        /// </summary>
        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Nullable<Guid> Loid { get; set; }
        /// <summary>
        /// Creation date.
        /// </summary>
        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public Nullable<DateTime> CreatedOn { get; set; }
        /// <summary>
        /// Last modification date.
        /// </summary>
        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public Nullable<DateTime> UpdatedOn { get; set; }
        /// <summary>
        /// Sort key.
        /// </summary>
        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public Nullable<int> SortKey { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Organisation"/>.
        /// </summary>
        [JsonPropertyName("organisation")]
        public Nullable<Guid> Organisation { get; set; }
        /// <summary>
        /// Only a JSON name is set, so the CSV header is the member name "Anzeige". The same
        /// fallback applies to Vorname, Nachname, Domäne and every other member without a Name
        /// attribute.
        /// </summary>
        [JsonPropertyName("anzeige")]
        public string Anzeige { get; set; }
        /// <summary>
        /// First name.
        /// </summary>
        [JsonPropertyName("vorname")]
        public string Vorname { get; set; }
        /// <summary>
        /// Last name.
        /// </summary>
        [JsonPropertyName("nachname")]
        public string Nachname { get; set; }
        /// <summary>
        /// Personal orientation e.g. Mr, Mrs, Ms, Dr.
        /// </summary>
        [JsonPropertyName("bezeichnung")]
        public string Bezeichnung { get; set; }
        /// <summary>
        /// Function in the organisation.
        /// </summary>
        [JsonPropertyName("funktion")]
        public string Funktion { get; set; }
        /// <summary>
        /// Primary e-mail address.
        /// </summary>
        [Name("E-Mail-Adresse")]
        [JsonPropertyName("eMailAdresse")]
        public string EMailAdresse { get; set; }
        /// <summary>
        /// Arbitrary comment.
        /// </summary>
        [JsonPropertyName("bemerkung")]
        public string Bemerkung { get; set; }
        /// <summary>
        /// Computed domain for the assignment of incoming mail messages.
        /// </summary>
        [JsonPropertyName("domäne")]
        public string Domäne { get; set; }
        /// <summary>
        /// If a message has already been received by e-mail, no notification appears in the server interface.
        /// </summary>
        [Name("E-Mails bei Empfang ausblenden")]
        [JsonPropertyName("eMailsBeiEmpfangAusblenden")]
        public Nullable<bool> EMailsBeiEmpfangAusblenden { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Telefonnummer"/>.
        /// </summary>
        [JsonPropertyName("telefonnummern")]
        public IList<Guid> Telefonnummern { get; set; }

        /// <summary>
        /// Phone number for presentation purposes.
        /// </summary>
        [Name("Telefonnummer Anzeige")]
        [JsonPropertyName("telefonnummerAnzeige")]
        public string TelefonnummerAnzeige { get; set; }

        /// <summary>
        /// cellphone number for presentation purposes.
        /// </summary>
        [Name("Mobiltelefonnummer Anzeige")]
        [JsonPropertyName("mobiltelefonnummerAnzeige")]
        public string MobiltelefonnummerAnzeige { get; set; }
        /// <summary>
        /// Academic title.
        /// </summary>
        [JsonPropertyName("titel")]
        public string Titel { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Anschrift"/>.
        /// </summary>
        [JsonPropertyName("adressen")]
        public IList<Guid> Adressen { get; set; }
        /// <summary>
        /// Globally unique identifier in relation to <see cref="Adresse"/>.
        /// </summary>
        [Name("E-Mail-Adressen")]
        [JsonPropertyName("eMailAdressen")]
        public IList<Guid> EMailAdressen { get; set; }

        /// <summary>
        /// Globally unique identifier of selected address.
        /// </summary>
        [Name("Selektierte Adresse")]
        [JsonPropertyName("selektierteAdresse")]
        public Nullable<Guid> SelektierteAdresse { get; set; }
        /// <summary>
        /// Globally unique identifier of selected e-mail address.
        /// </summary>
        [Name("Selektierte E-Mail-Adresse")]
        [JsonPropertyName("selektierteEMailAdresse")]
        public Nullable<Guid> SelektierteEMailAdresse { get; set; }
        /// <summary>
        /// Globally unique identifier of selected phone number.
        /// </summary>
        [Name("Selektierte Telefonnummer")]
        [JsonPropertyName("selektierteTelefonnummer")]
        public Nullable<Guid> SelektierteTelefonnummer { get; set; }

        /// <summary>
        /// Keeps a public parameterless constructor for reading with CsvHelper and
        /// System.Text.Json, even if another constructor is added.
        /// </summary>
        public Ansprechperson() { }
    }
}
