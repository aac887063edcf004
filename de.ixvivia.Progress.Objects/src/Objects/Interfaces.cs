/*
 * Declares internal interfaces, each named after a type of the program, that fix which members
 * those types must provide. Three member shapes recur: void hooks taking a previous and a new
 * value of one field, parameterless getters returning a string or a list of related objects, and
 * string-returning operations that all take a Charis.Interfaces.IObjectAdministration. No
 * interface here inherits another, and none defines state or a call order. What the returned
 * strings carry, and when the hooks are called, is decided by the implementing classes and their
 * callers.
 */
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Progress.Objects.Objects
{
    /// <summary>
    /// Declares no members, so a class can implement it without adding code; the other empty
    /// interfaces below (IAufgabenbereich, IBenutzerspezifischeKonfiguration,
    /// IKonfigurationProgress, ITelefonnummer) work the same way.
    /// </summary>
    interface IAdresse
    {
    }

    /// <summary>
    /// Has no access modifier, so like every interface in this namespace it is internal and visible
    /// only inside its own assembly.
    /// </summary>
    interface IAnschrift
    {
        /// <summary>
        /// Each hook gets the value before and after a change as two arguments of one type, so an
        /// implementer can compare them without keeping its own copy of the old value.
        /// </summary>
        void StraßeChanged(string previousValue, string newValue);
        void HausnummerChanged(string previousValue, string newValue);
        /// <summary>
        /// The combined field has its own hook beside the separate street and house-number hooks;
        /// nothing here links the three, so keeping them consistent is left to the implementer.
        /// </summary>
        void StraßeUndHausnummerChanged(string previousValue, string newValue);
        void PostleitzahlChanged(string previousValue, string newValue);
        void OrtChanged(string previousValue, string newValue);
        /// <summary>
        /// Typed as the base class Charis.Objects.Abstract.Object rather than string, so any object
        /// derived from it can be passed and an implementer must check the concrete type before
        /// using members beyond the base class.
        /// </summary>
        void LandChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue);

    }

    /// <summary>
    /// Combines field hooks, two display getters and fifteen list operations, five for each of
    /// three collections.
    /// </summary>
    interface IAnsprechperson
    {
        void TitelChanged(string previousValue, string newValue);
        void VornameChanged(string previousValue, string newValue);
        void NachnameChanged(string previousValue, string newValue);
        void BezeichnungChanged(string previousValue, string newValue);
        void EMailAdresseChanged(string previousValue, string newValue);
        /// <summary>
        /// Takes no arguments, so the returned text can only come from the implementing instance's
        /// own state.
        /// </summary>
        string GetTelefonnummerAnzeige();
        string GetMobiltelefonnummerAnzeige();
        /// <summary>
        /// Every list operation below has this exact signature: the administration object in, a
        /// string out; the five verbs repeat for e-mail addresses, phone numbers and addresses.
        /// </summary>
        string EMailAdresseAusEMailAdressenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string EMailAdresseInEMailAdressenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string EMailAdresseAusEMailAdressenNachUnten(Charis.Interfaces.IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string TelefonnummerInTelefonnummernAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernLöschen(Charis.Interfaces.IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernNachOben(Charis.Interfaces.IObjectAdministration admin);
        string TelefonnummerAusTelefonnummernNachUnten(Charis.Interfaces.IObjectAdministration admin);
        string AdresseAusAdressenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string AdresseInAdressenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string AdresseAusAdressenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string AdresseAusAdressenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string AdresseAusAdressenNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    /// <summary>
    /// Beginning and end are each split into a date, a time of day and a combined value, and each
    /// part has its own hook.
    /// </summary>
    interface IArbeitseinsatz
    {
        /// <summary>
        /// Nullable parameters let a hook report that a value was cleared (new value null) or first
        /// set (previous value null).
        /// </summary>
        void BeginnDatumChanged(System.DateTime? previousValue, System.DateTime? newValue);
        void BeginnUhrzeitChanged(System.TimeSpan? previousValue, System.TimeSpan? newValue);
        void BeginnChanged(System.DateTime? previousValue, System.DateTime? newValue);
        void EndeDatumChanged(System.DateTime? previousValue, System.DateTime? newValue);
        void EndeUhrzeitChanged(System.TimeSpan? previousValue, System.TimeSpan? newValue);
        void EndeChanged(System.DateTime? previousValue, System.DateTime? newValue);
        /// <summary>
        /// Duration is passed as a nullable decimal, so fractional hours fit, as does having no
        /// value.
        /// </summary>
        void DauerInStundenChanged(decimal? previousValue, decimal? newValue);
        /// <summary>
        /// IAufgabe declares a Beginnen with the same signature; a class implementing both
        /// interfaces satisfies both with one public method unless it uses explicit interface
        /// implementation.
        /// </summary>
        string Beginnen(Charis.Interfaces.IObjectAdministration admin);
        string Beenden(Charis.Interfaces.IObjectAdministration admin);
    }

    /// <summary>
    /// Mixes reference hooks, date hooks and nullable flags with an accessor for its work records
    /// and two operations.
    /// </summary>
    interface IAufgabe
    {
        void ErstelltVonChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue);
        void OrganisationChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue);
        void ZuErledigenBisChanged(System.DateTime? previousValue, System.DateTime? newValue);
        void ZugewiesenAnChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue);
        /// <summary>
        /// A nullable bool has three states, so null (not set) is a separate case from false for
        /// both this flag and BegonnenChanged.
        /// </summary>
        void ErledigtChanged(bool? previousValue, bool? newValue);
        void ErledigtAmChanged(System.DateTime? previousValue, System.DateTime? newValue);
        void BegonnenChanged(bool? previousValue, bool? newValue);
        void BegonnenAmChanged(System.DateTime? previousValue, System.DateTime? newValue);
        /// <summary>
        /// IList exposes Add and Remove, so whether callers may change the returned list depends on
        /// the instance the implementation returns.
        /// </summary>
        System.Collections.Generic.IList<Arbeitseinsatz> GetEinsätze();
        string Beginnen(Charis.Interfaces.IObjectAdministration admin);
        string Erledigen(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IAufgabenbereich
    {
    }

    interface IBenutzerspezifischeKonfiguration
    {
    }

    interface IEMailPostfach
    {
        /// <summary>
        /// Has the same signature as BezeichnungChanged in IAnsprechperson, so the
        /// one-method-for-both rule noted for Beginnen applies here as well.
        /// </summary>
        void BezeichnungChanged(string previousValue, string newValue);
        void ServernameChanged(string previousValue, string newValue);
        void BenutzernameChanged(string previousValue, string newValue);
    }

    interface IKonfigurationProgress
    {
    }

    interface ILanguage
    {
        /// <summary>
        /// Returns only a string; its format is defined by the implementation.
        /// </summary>
        string GetIsoCodeSuffix();
    }

    interface ILanguageConfiguration
    {
        /// <summary>
        /// Two separate lists of Language are returned, and nothing here requires the active list
        /// to be contained in the allowed list.
        /// </summary>
        System.Collections.Generic.IList<Language> GetAllowedLanguages();
        System.Collections.Generic.IList<Language> GetActiveLanguages();
    }

    interface IMitarbeiter
    {
        void PersonalnummerChanged(string previousValue, string newValue);
        void VornameChanged(string previousValue, string newValue);
        void NachnameChanged(string previousValue, string newValue);
        /// <summary>
        /// This hook takes a string, while organisation references in IAufgabe are passed as
        /// Object, so the two represent an organisation differently.
        /// </summary>
        void FremdorganisationChanged(string previousValue, string newValue);
    }

    interface IOrganisation
    {
        void NameChanged(string previousValue, string newValue);
        void KurzformChanged(string previousValue, string newValue);
        void EMailAdresseChanged(string previousValue, string newValue);
        void HomepageChanged(string previousValue, string newValue);
        /// <summary>
        /// Same five-operation pattern as the collections of IAnsprechperson, here for contact
        /// persons.
        /// </summary>
        string AnsprechpersonAusAnsprechpersonenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string AnsprechpersonInAnsprechpersonenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string AnsprechpersonAusAnsprechpersonenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string AnsprechpersonAusAnsprechpersonenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string AnsprechpersonAusAnsprechpersonenNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface ITelefonnummer
    {
    }

    /// <summary>
    /// Interfaces named VerwaltungVon follow one pattern: optionally a display getter and a typed
    /// list getter, then operations taking the administration object.
    /// </summary>
    interface IVerwaltungVonAufgaben
    {
        /// <summary>
        /// GetAnzeige has this same signature in four interfaces below, so one method can serve all
        /// of them in a class that implements several.
        /// </summary>
        string GetAnzeige();
        System.Collections.Generic.IList<Aufgabe> GetAufgaben();
        string AufgabeAusAufgabenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string AufgabeInAufgabenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string AufgabeAusAufgabenLöschen(Charis.Interfaces.IObjectAdministration admin);
        /// <summary>
        /// These three operations fall outside the open, create and delete pattern, yet keep the
        /// same administration-in, string-out signature.
        /// </summary>
        string AlleFilterLöschen(Charis.Interfaces.IObjectAdministration admin);
        string AlsErledigtMarkieren(Charis.Interfaces.IObjectAdministration admin);
        string ErinnerungenVersenden(Charis.Interfaces.IObjectAdministration admin);
    }

    /// <summary>
    /// Unlike the task, employee, user and organisation interfaces, this one has the up and down
    /// operations but no display or list getter.
    /// </summary>
    interface IVerwaltungVonAufgabenbereiche
    {
        string AufgabenbereichAusAufgabenbereicheÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string AufgabenbereichInAufgabenbereicheAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string AufgabenbereichAusAufgabenbereicheLöschen(Charis.Interfaces.IObjectAdministration admin);
        string AufgabenbereichAusAufgabenbereicheNachOben(Charis.Interfaces.IObjectAdministration admin);
        string AufgabenbereichAusAufgabenbereicheNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonBenutzerCore
    {
        string GetAnzeige();
        /// <summary>
        /// The list is typed with User, not one of the types named in this file.
        /// </summary>
        System.Collections.Generic.IList<User> GetBenutzer();
        string BenutzerAusBenutzerÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string BenutzerInBenutzerAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string BenutzerAusBenutzerLöschen(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonBerechtigungenCore
    {
        string BerechtigungAusBerechtigungenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string BerechtigungInBerechtigungenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string BerechtigungAusBerechtigungenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string BerechtigungAusBerechtigungenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string BerechtigungAusBerechtigungenNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonDatenmigrationsaufgaben
    {
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonDatenmigrationsaufgabenausführungen
    {
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonEMailPostfächer
    {
        string EMailPostfachAusEMailPostfächerÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string EMailPostfachInEMailPostfächerAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string EMailPostfachAusEMailPostfächerLöschen(Charis.Interfaces.IObjectAdministration admin);
        string EMailPostfachAusEMailPostfächerNachOben(Charis.Interfaces.IObjectAdministration admin);
        string EMailPostfachAusEMailPostfächerNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonMitarbeiter
    {
        string GetAnzeige();
        System.Collections.Generic.IList<Mitarbeiter> GetMitarbeiter();
        /// <summary>
        /// Returns a nullable bool, so a caller must handle null as a third result besides true and
        /// false.
        /// </summary>
        bool? GetLöschenMöglich();
        string MitarbeiterAusMitarbeiterÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string MitarbeiterInMitarbeiterAnlegen(Charis.Interfaces.IObjectAdministration admin);
        /// <summary>
        /// Has open, create and delete but no up or down operation.
        /// </summary>
        string MitarbeiterAusMitarbeiterLöschen(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonOrganisationen
    {
        string GetAnzeige();
        System.Collections.Generic.IList<Organisation> GetOrganisationen();
        string OrganisationAusOrganisationenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string OrganisationInOrganisationenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string OrganisationAusOrganisationenLöschen(Charis.Interfaces.IObjectAdministration admin);
    }

    /// <summary>
    /// Declares only the five list operations, with no getter for the languages themselves;
    /// ILanguageConfiguration supplies the language lists.
    /// </summary>
    interface IVerwaltungVonSprachenCore
    {
        string SpracheAusSprachenÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string SpracheInSprachenAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string SpracheAusSprachenLöschen(Charis.Interfaces.IObjectAdministration admin);
        string SpracheAusSprachenNachOben(Charis.Interfaces.IObjectAdministration admin);
        string SpracheAusSprachenNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

    interface IVerwaltungVonZiele
    {

        /// <summary>
        /// The last interface repeats the five-operation pattern once more, for goals.
        /// </summary>
        string ZielAusZieleÖffnen(Charis.Interfaces.IObjectAdministration admin);
        string ZielInZieleAnlegen(Charis.Interfaces.IObjectAdministration admin);
        string ZielAusZieleLöschen(Charis.Interfaces.IObjectAdministration admin);
        string ZielAusZieleNachOben(Charis.Interfaces.IObjectAdministration admin);
        string ZielAusZieleNachUnten(Charis.Interfaces.IObjectAdministration admin);
    }

}
