/*
 * Declares three internal interfaces. IKommunikation has a string change callback, a nullable-bool
 * change callback, three five-step action sets and several single actions. IKommunikationsverlauf
 * offers a list getter, a display getter, and actions only for opening and clearing filters.
 * IVerwaltungVonKommunikationskanäle holds the five-step set for Kommunikationskanal. Every action
 * takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Tools.Core;
using de.ixvivia.Charis.Tools.Core.Collections;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit;
using MimeKit;
using Serilog;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IKommunikation
    {
        void BetreffChanged(string previousValue, string newValue);
        /// <summary>
        /// Takes bool? rather than bool, so an implementation must handle null, as distinct from
        /// false, for both the previous and the new value.
        /// </summary>
        void AusgeblendetChanged(bool? previousValue, bool? newValue);

        /// <summary>
        /// Kommunikationspartner, Beobachter and Kommunikationsanhang each get the same five
        /// actions, Öffnen, Anlegen, Löschen, NachOben and NachUnten, without the Aus/In infix.
        /// </summary>
        string KommunikationspartnerÖffnen(IObjectAdministration admin);
        string KommunikationspartnerAnlegen(IObjectAdministration admin);
        string KommunikationspartnerLöschen(IObjectAdministration admin);
        string KommunikationspartnerNachOben(IObjectAdministration admin);
        string KommunikationspartnerNachUnten(IObjectAdministration admin);

        string BeobachterÖffnen(IObjectAdministration admin);
        string BeobachterAnlegen(IObjectAdministration admin);
        string BeobachterLöschen(IObjectAdministration admin);
        string BeobachterNachOben(IObjectAdministration admin);
        string BeobachterNachUnten(IObjectAdministration admin);

        string KommunikationsanhangÖffnen(IObjectAdministration admin);
        string KommunikationsanhangAnlegen(IObjectAdministration admin);
        string KommunikationsanhangLöschen(IObjectAdministration admin);
        string KommunikationsanhangNachOben(IObjectAdministration admin);
        string KommunikationsanhangNachUnten(IObjectAdministration admin);
        string AnhangSpeichern(IObjectAdministration admin);

        /// <summary>
        /// Ausblenden and Einblenden are declared as two separate actions rather than one toggle,
        /// so each needs its own implementation.
        /// </summary>
        string Ausblenden(IObjectAdministration admin);
        string Einblenden(IObjectAdministration admin);
        string AlleAnhängeSpeichern(IObjectAdministration admin);
        string TicketÖffnen(IObjectAdministration admin);
    }

    /// <summary>
    /// GetKommunikationen, GetAnzeige, KommunikationÖffnen and AlleFilterLöschen match the
    /// signatures in IVerwaltungVonKommunikationen, so a type implementing both can share one
    /// method for each.
    /// </summary>
    internal interface IKommunikationsverlauf
    {
        IList<Kommunikation> GetKommunikationen();
        string GetAnzeige();
        string KommunikationÖffnen(IObjectAdministration admin);
        string AlleFilterLöschen(IObjectAdministration admin);
    }

    internal interface IVerwaltungVonKommunikationskanäle
    {
        string KommunikationskanalÖffnen(IObjectAdministration admin);
        string KommunikationskanalAnlegen(IObjectAdministration admin);
        string KommunikationskanalLöschen(IObjectAdministration admin);
        string KommunikationskanalNachOben(IObjectAdministration admin);
        string KommunikationskanalNachUnten(IObjectAdministration admin);
    }
}
