/*
 * Internal contract for a single communication record. Besides callbacks for Betreff and
 * Ausgeblendet, it declares three parallel action sets (open, create, delete, up and down) for
 * Kommunikationspartner, Beobachter and Kommunikationsanhang. After these come hide and show,
 * attachment saving and a ticket action, all returning a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IKommunikation
    {
        void BetreffChanged(string previousValue, string newValue);
        /// <summary>
        /// Ausgeblendet is a nullable bool, so a callback can see null on either side as well as
        /// true and false.
        /// </summary>
        void AusgeblendetChanged(bool? previousValue, bool? newValue);
        string KommunikationspartnerÖffnen(IObjectAdministration admin, Kommunikationspartner targetObject);
        string KommunikationspartnerAnlegen(IObjectAdministration admin);
        string KommunikationspartnerLöschen(IObjectAdministration admin, Kommunikationspartner targetObject);
        string KommunikationspartnerNachOben(IObjectAdministration admin, Kommunikationspartner targetObject);
        string KommunikationspartnerNachUnten(IObjectAdministration admin, Kommunikationspartner targetObject);
        /// <summary>
        /// Beobachter actions use the same Kommunikationspartner type as the partner actions, so
        /// partners and observers are two roles of one entity type.
        /// </summary>
        string BeobachterÖffnen(IObjectAdministration admin, Kommunikationspartner targetObject);
        string BeobachterAnlegen(IObjectAdministration admin);
        string BeobachterLöschen(IObjectAdministration admin, Kommunikationspartner targetObject);
        string BeobachterNachOben(IObjectAdministration admin, Kommunikationspartner targetObject);
        string BeobachterNachUnten(IObjectAdministration admin, Kommunikationspartner targetObject);
        string KommunikationsanhangÖffnen(IObjectAdministration admin, Kommunikationsanhang targetObject);
        string KommunikationsanhangAnlegen(IObjectAdministration admin);
        string KommunikationsanhangLöschen(IObjectAdministration admin, Kommunikationsanhang targetObject);
        string KommunikationsanhangNachOben(IObjectAdministration admin, Kommunikationsanhang targetObject);
        string KommunikationsanhangNachUnten(IObjectAdministration admin, Kommunikationsanhang targetObject);
        /// <summary>
        /// These closing actions take only the administration and no targetObject, so they act on
        /// the record itself.
        /// </summary>
        string Ausblenden(IObjectAdministration admin);
        string Einblenden(IObjectAdministration admin);
        string AnhangSpeichern(IObjectAdministration admin);
        string AlleAnhängeSpeichern(IObjectAdministration admin);
        string TicketÖffnen(IObjectAdministration admin);
    }
}
