/*
 * Declares six internal interfaces, visible only inside this assembly, that combine change
 * callbacks with action methods. Each callback receives the previous and the new value of one
 * property. Each action takes an IObjectAdministration and returns a string. The interfaces are
 * linked by the Ansprechperson, Organisation and Kommunikation lists that their getters return.
 * IKommunikationspartner and IVerwaltungVonKommunikationen declare OrganisationChanged and
 * GetMöglicheAnsprechpersonen with identical signatures, so one class can satisfy both interfaces
 * with a single pair of methods. No bodies are declared, so every implementing type must supply
 * each member itself.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools.Core;
using de.ixvivia.Charis.Tools.Core.Collections;
using System;
using System.Collections.Generic;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Five string change callbacks come first, then two display getters. After them come the
    /// action methods, including two five-step sets of Öffnen, Anlegen, Löschen, NachOben and
    /// NachUnten, one for e-mail addresses and one for phone numbers.
    /// </summary>
    internal interface IAnsprechperson
    {
        void VornameChanged(string previousValue, string newValue);
        void NachnameChanged(string previousValue, string newValue);
        void BezeichnungChanged(string previousValue, string newValue);
        /// <summary>
        /// IOrganisation declares EMailAdresseChanged with the same signature, so a class
        /// implementing both interfaces fulfils both with one method.
        /// </summary>
        void EMailAdresseChanged(string previousValue, string newValue);
        void TitelChanged(string previousValue, string newValue);
        string GetTelefonnummerAnzeige();
        string GetMobiltelefonnummerAnzeige();
        string AutomatischeErkennung(IObjectAdministration admin);
        /// <summary>
        /// KommunikationenAnzeigen has this exact signature in four interfaces here:
        /// IAnsprechperson, IOrganisation, IVerwaltungVonOrganisationen and
        /// IVerwaltungVonAnsprechpersonen.
        /// </summary>
        string KommunikationenAnzeigen(IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenÖffnen(IObjectAdministration admin);
        string EMailAdresseInEMailAdressenAnlegen(IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenLöschen(IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenNachOben(IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenNachUnten(IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernÖffnen(IObjectAdministration admin);
        string TelefonnummerInTelefonnummernAnlegen(IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernLöschen(IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernNachOben(IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernNachUnten(IObjectAdministration admin);
    }

    internal interface IOrganisation
    {
        void NameChanged(string previousValue, string newValue);
        void KurzformChanged(string previousValue, string newValue);
        void EMailAdresseChanged(string previousValue, string newValue);
        void HomepageChanged(string previousValue, string newValue);

        string KommunikationenAnzeigen(IObjectAdministration admin);
        /// <summary>
        /// These contact-person actions drop the Aus/In collection infix used in IAnsprechperson.
        /// They are named exactly like those in IVerwaltungVonAnsprechpersonen, so a type
        /// implementing both shares one method per action.
        /// </summary>
        string AnsprechpersonÖffnen(IObjectAdministration admin);
        string AnsprechpersonAnlegen(IObjectAdministration admin);
        string AnsprechpersonLöschen(IObjectAdministration admin);
        string AnsprechpersonNachOben(IObjectAdministration admin);
        string AnsprechpersonNachUnten(IObjectAdministration admin);
    }

    internal interface IKommunikationspartner
    {
        /// <summary>
        /// Object here is the alias imported at the top of the file for
        /// de.ixvivia.Charis.Objects.Abstract.Object, not System.Object. Removing that using would
        /// change the parameter type.
        /// </summary>
        void OrganisationChanged(Object previousValue, Object newValue);
        void AnsprechpersonChanged(Object previousValue, Object newValue);
        /// <summary>
        /// The IList return type lets callers modify the list. The contract sets no rule for null
        /// or empty results, so callers must handle both.
        /// </summary>
        IList<Ansprechperson> GetMöglicheAnsprechpersonen();
    }

    /// <summary>
    /// Mirrors IVerwaltungVonAnsprechpersonen member for member, with Organisation in place of
    /// Ansprechperson.
    /// </summary>
    internal interface IVerwaltungVonOrganisationen
    {
        string GetAnzeige();
        IList<Organisation> GetOrganisationen();
        string OrganisationÖffnen(IObjectAdministration admin);
        string OrganisationAnlegen(IObjectAdministration admin);
        string OrganisationLöschen(IObjectAdministration admin);
        string OrganisationNachOben(IObjectAdministration admin);
        string OrganisationNachUnten(IObjectAdministration admin);

        string AlleFilterLöschen(IObjectAdministration admin);
        string KommunikationenAnzeigen(IObjectAdministration admin);
    }

    internal interface IVerwaltungVonAnsprechpersonen
    {
        string GetAnzeige();
        IList<Ansprechperson> GetAnsprechpersonen();
        string AnsprechpersonÖffnen(IObjectAdministration admin);
        string AnsprechpersonAnlegen(IObjectAdministration admin);
        string AnsprechpersonLöschen(IObjectAdministration admin);
        string AnsprechpersonNachOben(IObjectAdministration admin);
        string AnsprechpersonNachUnten(IObjectAdministration admin);

        string AlleFilterLöschen(IObjectAdministration admin);
        string KommunikationenAnzeigen(IObjectAdministration admin);
    }

    internal interface IVerwaltungVonKommunikationen
    {
        /// <summary>
        /// Matches IKommunikationspartner's OrganisationChanged and GetMöglicheAnsprechpersonen
        /// exactly, so one implementation can serve both interfaces.
        /// </summary>
        void OrganisationChanged(Object previousValue, Object newValue);
        IList<Ansprechperson> GetMöglicheAnsprechpersonen();
        IList<Kommunikation> GetKommunikationen();
        string GetAnzeige();
        string KommunikationÖffnen(IObjectAdministration admin);
        string KommunikationAnlegen(IObjectAdministration admin);
        string KommunikationLöschen(IObjectAdministration admin);
        string KommunikationNachOben(IObjectAdministration admin);
        string KommunikationNachUnten(IObjectAdministration admin);

        string AlleFilterLöschen(IObjectAdministration admin);
        string GesamteTrefferlisteAusblenden(IObjectAdministration admin);
        string GesamteTrefferlisteEinblenden(IObjectAdministration admin);
        string EMailsAbrufen(IObjectAdministration admin);
        /// <summary>
        /// This is the only action in all these interfaces that takes a second argument. The extra
        /// ParameterFürKommunkationenAufräumen exposes a count and a list of communications through
        /// IParameterFürKommunkationenAufräumen.
        /// </summary>
        string EMailsAufräumen(IObjectAdministration admin, ParameterFürKommunkationenAufräumen parameter);
        string AlleKommunikationenAktualisieren(IObjectAdministration admin);
    }
}
