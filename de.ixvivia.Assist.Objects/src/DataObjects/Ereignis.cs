/*
 * Ticket event row for CSV mapping. It combines the event content as plain text and HTML, outgoing
 * e-mail fields, display strings, colours and billing flags. Links to other rows are stored as
 * Guid values or lists of Guids rather than object references. Properties without a Name attribute
 * are matched by their own property name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Ereignis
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

        public string Anzeige { get; set; }

        public System.Guid? Ticket { get; set; }

        public System.Guid? Typ { get; set; }

        /// <summary>
        /// Holds several Guid references in one property, unlike the single-Guid links Ticket and
        /// Typ.
        /// </summary>
        public System.Collections.Generic.IList<System.Guid> Anhänge { get; set; }

        [Name("Erstellt von")]
        public System.Guid? ErstelltVon { get; set; }

        [Name("Organisation anzeige")]
        public string OrganisationAnzeige { get; set; }

        [Name("Lösung anzeige")]
        public string LösungAnzeige { get; set; }

        public string Inhalt { get; set; }

        [Name("HTML-Inhalt")]
        public string HtmlInhalt { get; set; }

        /// <summary>
        /// A display string kept beside CreatedOn. Nothing in this class derives one from the
        /// other, so both must be set separately.
        /// </summary>
        [Name("Erstellt am Anzeige")]
        public string ErstelltAmAnzeige { get; set; }

        [Name("Öffnen möglich")]
        public bool? ÖffnenMöglich { get; set; }

        [Name("Nachrichten-ID")]
        public string NachrichtenId { get; set; }

        public int? Aufwand { get; set; }

        [Name("E-Mail von")]
        public string EMailVon { get; set; }

        [Name("E-Mail an")]
        public string EMailAn { get; set; }

        [Name("E-Mail CC")]
        public string EMailCC { get; set; }

        [Name("E-Mail Betreff")]
        public string EMailBetreff { get; set; }

        [Name("E-Mail zu versenden")]
        public bool? EMailZuVersenden { get; set; }

        [Name("E-Mail versendet am")]
        public System.DateTime? EMailVersendetAm { get; set; }

        /// <summary>
        /// Display text for EMailVersendetAm. It is likewise a separate value that code writing the
        /// row has to fill itself.
        /// </summary>
        [Name("E-Mail versendet am Anzeige")]
        public string EMailVersendetAmAnzeige { get; set; }

        [Name("E-Mail zu versenden Error")]
        public string EMailZuVersendenError { get; set; }

        [Name("E-Mail Message Id")]
        public string EMailMessageId { get; set; }

        public string Hintergrundfarbe { get; set; }

        public string Vordergrundfarbe { get; set; }

        /// <summary>
        /// The three Ist flags are independent nullable booleans, so null, true and false can each
        /// be stored for every flag.
        /// </summary>
        [Name("Ist Fakturiert")]
        public bool? IstFakturiert { get; set; }

        [Name("Ist Gutgeschrieben")]
        public bool? IstGutgeschrieben { get; set; }

        [Name("Ist Behandelt")]
        public bool? IstBehandelt { get; set; }

        [Name("Kategorisierung erfolgreich")]
        public bool? KategorisierungErfolgreich { get; set; }

        public System.Guid? Templateinhalt { get; set; }

    }
}
