/*
 * Internal contract for a contact person: field-change callbacks, two phone display getters, and
 * string-returning actions that run against an IObjectAdministration. The actions for
 * EMailAdressen and Telefonnummern form two parallel sets: open, create, delete, move up and move
 * down.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IAnsprechperson
    {
        /// <summary>
        /// Each text callback receives the value before and after the change.
        /// </summary>
        void VornameChanged(string previousValue, string newValue);
        void NachnameChanged(string previousValue, string newValue);
        void BezeichnungChanged(string previousValue, string newValue);
        void EMailAdresseChanged(string previousValue, string newValue);
        void TitelChanged(string previousValue, string newValue);
        /// <summary>
        /// The display getters take no parameters.
        /// </summary>
        string GetTelefonnummerAnzeige();
        string GetMobiltelefonnummerAnzeige();
        string AutomatischeErkennung(IObjectAdministration admin);
        /// <summary>
        /// Actions on an existing list entry receive it as targetObject. Anlegen takes none,
        /// because the entry is only being created.
        /// </summary>
        string EMailAdresseAusEMailAdressenÖffnen(IObjectAdministration admin, EMailAdresse targetObject);
        string EMailAdresseInEMailAdressenAnlegen(IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenLöschen(IObjectAdministration admin, EMailAdresse targetObject);
        string EMailAdresseAusEMailAdressenNachOben(IObjectAdministration admin, EMailAdresse targetObject);
        string EMailAdresseAusEMailAdressenNachUnten(IObjectAdministration admin, EMailAdresse targetObject);
        string TelefonnummerAusTelefonnummernÖffnen(IObjectAdministration admin, Telefonnummer targetObject);
        string TelefonnummerInTelefonnummernAnlegen(IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernLöschen(IObjectAdministration admin, Telefonnummer targetObject);
        string TelefonnummerAusTelefonnummernNachOben(IObjectAdministration admin, Telefonnummer targetObject);
        string TelefonnummerAusTelefonnummernNachUnten(IObjectAdministration admin, Telefonnummer targetObject);
        /// <summary>
        /// AutomatischeErkennung and KommunikationenAnzeigen take only the administration, so they
        /// act on the person itself rather than on a chosen entry.
        /// </summary>
        string KommunikationenAnzeigen(IObjectAdministration admin);
    }
}
