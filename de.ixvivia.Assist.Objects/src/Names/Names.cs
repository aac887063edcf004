///----------------------------------------------------------------------------
/// <summary>
/// Contains definitions for the classes Entities, Attributes, and FormViews.
/// </summary>
///----------------------------------------------------------------------------

namespace de.ixvivia.Assist.Objects.Names
{
    /// <summary>
	/// Defines the entity names as a reference.
	/// </summary>
    public static class Entities
    {
        /// <summary>
        /// Each member is a static read-only property whose getter returns a string literal equal
        /// to the member's own name, so Entities.Ticket yields "Ticket". Because these are
        /// properties rather than const fields, callers read the value at run time. Changing a
        /// literal here reaches callers without recompiling them. They also cannot be used where C#
        /// demands a constant, such as a switch case label, an attribute argument or a default
        /// parameter value.
        /// </summary>
        public static string Abrechenbarkeit  => "Abrechenbarkeit";
        /// <summary>
        /// The same text, "Ansprechperson", is also the name of an attribute in
        /// Attributes.EMailAdresse and Attributes.AnsprechpersonAuswahl. A bare string therefore
        /// does not say whether an entity or an attribute is meant. The class the caller reads it
        /// from carries that distinction.
        /// </summary>
        public static string Ansprechperson  => "Ansprechperson";
        /// <summary>
        /// This entity name has no space, while the matching form view name in
        /// FormViews.AnsprechpersonAuswahl is "Ansprechperson Auswahl". Code must take entity names
        /// from this class and view names from FormViews, not derive one from the other.
        /// </summary>
        public static string AnsprechpersonAuswahl  => "AnsprechpersonAuswahl";
        /// <summary>
        /// The entity name is the English "User", but FormViews.User exposes its view as
        /// "Benutzer". An entity name cannot be reused as a view name for this entry.
        /// </summary>
        public static string User  => "User";
        public static string UserPrivilege  => "UserPrivilege";
        public static string Privilege  => "Privilege";
        /// <summary>
        /// Attributes.DataMigrationTaskExecution carries both a "DataMigrationTask" attribute and a
        /// "DataMigrationTaskRef" attribute. This entity name is textually identical to the first
        /// of them.
        /// </summary>
        public static string DataMigrationTask  => "DataMigrationTask";
        public static string DataMigrationTaskExecution  => "DataMigrationTaskExecution";
        public static string Dokument  => "Dokument";
        public static string Dringlichkeit  => "Dringlichkeit";
        /// <summary>
        /// The entity name has no hyphens, while FormViews.EMailAdresse gives "E-Mail-Adresse". An
        /// ordinal comparison between the two fails, for example "EMailAdresse" == "E-Mail-Adresse"
        /// is false.
        /// </summary>
        public static string EMailAdresse  => "EMailAdresse";
        public static string EMailPostfach  => "EMailPostfach";
        public static string Ereignis  => "Ereignis";
        public static string Ereignisanhang  => "Ereignisanhang";
        public static string Ereignistyp  => "Ereignistyp";
        /// <summary>
        /// The literal contains the character ü exactly as written. A spelling such as
        /// "FilterkriteriumFuerEMails" does not match it under ordinal comparison.
        /// </summary>
        public static string FilterkriteriumFürEMails  => "FilterkriteriumFürEMails";
        /// <summary>
        /// Attributes.FilterkriteriumFürEMails also declares an attribute named
        /// "KonfigurationAssist", textually the same as this entity name.
        /// </summary>
        public static string KonfigurationAssist  => "KonfigurationAssist";
        public static string LanguageConfiguration  => "LanguageConfiguration";
        /// <summary>
        /// "Kunde" also appears as an attribute name in Attributes.Lösung and
        /// Attributes.Organisation.
        /// </summary>
        public static string Kunde  => "Kunde";
        public static string Lösung  => "Lösung";
        public static string Organisation  => "Organisation";
        /// <summary>
        /// The ParameterFür entries share a common prefix, so a StartsWith("ParameterFür") test
        /// matches all five of them. The ParameterFürDateiauswahl entry, declared further down, is
        /// one of the five. Each still has its own full name for exact lookups.
        /// </summary>
        public static string ParameterFürAnsprechpersonAuswahl  => "ParameterFürAnsprechpersonAuswahl";
        public static string ParameterFürEMailVersand  => "ParameterFürEMailVersand";
        public static string ParameterFürNeueEreignisse  => "ParameterFürNeueEreignisse";
        public static string ParameterFürNeuesTicket  => "ParameterFürNeuesTicket";
        public static string ParameterFürTicketzusammenführung  => "ParameterFürTicketzusammenführung";
        public static string Referenzliste  => "Referenzliste";
        /// <summary>
        /// The entity name is the PascalCase "ColumnConfiguration". FormViews.ColumnConfiguration
        /// returns the lowercase, spaced "column configuration" instead.
        /// </summary>
        public static string ColumnConfiguration  => "ColumnConfiguration";
        public static string Language  => "Language";
        /// <summary>
        /// Attributes.LanguageReference holds both a "LanguageConfiguration" and a "Language"
        /// attribute, each equal in text to an entity name declared in this class.
        /// </summary>
        public static string LanguageReference  => "LanguageReference";
        public static string Template  => "Template";
        public static string Templateinhalt  => "Templateinhalt";
        /// <summary>
        /// "Ticket" is also an attribute name in Attributes.Ereignis, Attributes.Lösung and
        /// Attributes.ParameterFürEMailVersand.
        /// </summary>
        public static string Ticket  => "Ticket";
        /// <summary>
        /// The text matches FormViews.Ticketabbrechnung.Ticketabbrechnung_ letter for letter. It is
        /// a different string from the attribute name Attributes.Dokument.Ticketabrechnung, so the
        /// two values cannot be used interchangeably in a lookup.
        /// </summary>
        public static string Ticketabbrechnung  => "Ticketabbrechnung";
        public static string ParameterFürDateiauswahl  => "ParameterFürDateiauswahl";
        /// <summary>
        /// The VerwaltungVon entries are written without spaces. Their FormViews counterparts
        /// insert spaces and a lowercase "von", for example "VerwaltungVonAbrechenbarkeiten" here
        /// against "Verwaltung von Abrechenbarkeiten" there.
        /// </summary>
        public static string VerwaltungVonAbrechenbarkeiten  => "VerwaltungVonAbrechenbarkeiten";
        public static string VerwaltungVonAnsprechpersonen  => "VerwaltungVonAnsprechpersonen";
        /// <summary>
        /// This entity name ends in "Core", but the matching form view text is "Verwaltung von
        /// Benutzer", without Core. VerwaltungVonSprachenCore below keeps the suffix in its view
        /// text as "(Core)".
        /// </summary>
        public static string VerwaltungVonBenutzerCore  => "VerwaltungVonBenutzerCore";
        public static string VerwaltungVonBerechtigungenCore  => "VerwaltungVonBerechtigungenCore";
        public static string VerwaltungVonDatenmigrationsaufgaben  => "VerwaltungVonDatenmigrationsaufgaben";
        /// <summary>
        /// This is the longest entity name in the class. Its ü must be kept exactly for ordinal
        /// matches.
        /// </summary>
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen  => "VerwaltungVonDatenmigrationsaufgabenausführungen";
        public static string VerwaltungVonDringlichkeiten  => "VerwaltungVonDringlichkeiten";
        public static string VerwaltungVonEMailPostfächer  => "VerwaltungVonEMailPostfächer";
        public static string VerwaltungVonEreignisse  => "VerwaltungVonEreignisse";
        public static string VerwaltungVonEreignistyp  => "VerwaltungVonEreignistyp";
        public static string VerwaltungVonKunden  => "VerwaltungVonKunden";
        public static string VerwaltungVonLösungen  => "VerwaltungVonLösungen";
        public static string VerwaltungVonOrganisationen  => "VerwaltungVonOrganisationen";
        public static string VerwaltungVonSpaltenkonfigurationen  => "VerwaltungVonSpaltenkonfigurationen";
        /// <summary>
        /// Unlike VerwaltungVonBenutzerCore and VerwaltungVonBerechtigungenCore, the form view for
        /// this entity keeps the suffix, written "Verwaltung von Sprachen (Core)".
        /// </summary>
        public static string VerwaltungVonSprachenCore  => "VerwaltungVonSprachenCore";
        public static string VerwaltungVonTemplateinhalt  => "VerwaltungVonTemplateinhalt";
        public static string VerwaltungVonTemplates  => "VerwaltungVonTemplates";
        public static string VerwaltungVonTicketabbrechnungen  => "VerwaltungVonTicketabbrechnungen";
        /// <summary>
        /// The class contains no lookup or enumeration member. A caller that needs all entity names
        /// must list these properties itself, for example through reflection over the public static
        /// properties.
        /// </summary>
        public static string VerwaltungVonTickets  => "VerwaltungVonTickets";
    }
}

namespace de.ixvivia.Assist.Objects.Names.FormViews
{
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Abrechenbarkeit  
    {
        /// <summary>
        /// The trailing underscore exists because C# forbids a member from having the same name as
        /// its enclosing type. The view text itself has no underscore and equals the entity name
        /// "Abrechenbarkeit".
        /// </summary>
        public static string Abrechenbarkeit_ => "Abrechenbarkeit";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ansprechperson  
    {
        /// <summary>
        /// The view text is identical to the entity name Entities.Ansprechperson. Only the
        /// underscore in the member name differs.
        /// </summary>
        public static string Ansprechperson_ => "Ansprechperson";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class AnsprechpersonAuswahl  
    {
        /// <summary>
        /// The view text contains a space and a capital A. It therefore differs from the entity
        /// name "AnsprechpersonAuswahl" and, in case, from "Ansprechperson auswahl" in
        /// ParameterFürAnsprechpersonAuswahl. Under ordinal comparison the three are distinct
        /// strings.
        /// </summary>
        public static string AnsprechpersonAuswahl_ => "Ansprechperson Auswahl";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ColumnConfiguration  
    {
        /// <summary>
        /// The view text is lowercase English with a space, unlike the other German, capitalized
        /// view names in this namespace.
        /// </summary>
        public static string ColumnConfiguration_ => "column configuration";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class DataMigrationTask  
    {
        /// <summary>
        /// The member name differs from the English class name, so no trailing underscore is
        /// needed. The view text is the German word rather than the entity name
        /// "DataMigrationTask".
        /// </summary>
        public static string Datenmigrationsaufgabe => "Datenmigrationsaufgabe";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class DataMigrationTaskExecution  
    {
        /// <summary>
        /// As with DataMigrationTask, the class is named in English and the member and view text in
        /// German. The ü must match exactly.
        /// </summary>
        public static string Datenmigrationsaufgabenausführung => "Datenmigrationsaufgabenausführung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Dokument  
    {
        public static string Dokument_ => "Dokument";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Dringlichkeit  
    {
        public static string Dringlichkeit_ => "Dringlichkeit";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class EMailAdresse  
    {
        /// <summary>
        /// The view text uses hyphens, "E-Mail-Adresse", while the entity name is "EMailAdresse".
        /// </summary>
        public static string EMailAdresse_ => "E-Mail-Adresse";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class EMailPostfach  
    {
        /// <summary>
        /// The hyphenated "E-Mail-Postfach" again differs from the unhyphenated entity name
        /// "EMailPostfach".
        /// </summary>
        public static string EMailPostfach_ => "E-Mail-Postfach";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ereignis  
    {
        /// <summary>
        /// The class holds six views. The first equals the entity name, and the other five follow
        /// the pattern "Ereignis / " plus a label, with a space on both sides of the slash.
        /// </summary>
        public static string Ereignis_ => "Ereignis";
        /// <summary>
        /// Splitting this text on " / " gives the two parts "Ereignis" and "Ticket eingegangen".
        /// Splitting on "/" alone leaves a trailing space on the first part and a leading space on
        /// the second.
        /// </summary>
        public static string EreignisTicketEingegangen => "Ereignis / Ticket eingegangen";
        public static string EreignisFeedbackEingegangen => "Ereignis / Feedback eingegangen";
        public static string EreignisMailVersendet => "Ereignis / Mail versendet";
        public static string EreignisZusammenführung => "Ereignis / Zusammenführung";
        /// <summary>
        /// The label "Splitten" is kept in German as written. The related view under the Ticket
        /// class reads "Ereignis / Ticket gesplittet".
        /// </summary>
        public static string EreignisSplitten => "Ereignis / Splitten";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ereignisanhang  
    {
        public static string Ergebnisanhang => "Ergebnisanhang";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ereignistyp  
    {
        /// <summary>
        /// The view text equals the entity name Entities.Ereignistyp.
        /// </summary>
        public static string Ereignistyp_ => "Ereignistyp";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class FilterkriteriumFürEMails  
    {
        /// <summary>
        /// The view text has spaces, a lowercase "für" and a hyphenated "E-Mails". The entity name
        /// is the single word "FilterkriteriumFürEMails".
        /// </summary>
        public static string FilterkriteriumFürEMails_ => "Filterkriterium für E-Mails";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class KonfigurationAssist  
    {
        /// <summary>
        /// The class exposes three views. "Konfiguration Assist" is the one whose text corresponds
        /// to the entity name with a space inserted, and the order of declaration carries no
        /// meaning.
        /// </summary>
        public static string ZusammengeführteViews => "Zusammengeführte Views";
        public static string KonfigurationAssist_ => "Konfiguration Assist";
        /// <summary>
        /// The view text combines "E-Mail" with a hyphen and a capital R in "Rückmeldungen".
        /// </summary>
        public static string InhaltEMailRückmeldungen => "Inhalt E-Mail Rückmeldungen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Kunde  
    {
        public static string Kunde_ => "Kunde";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Language  
    {
        /// <summary>
        /// The view text is lowercase "language", while the entity name Entities.Language is
        /// capitalized.
        /// </summary>
        public static string Language_ => "language";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class LanguageConfiguration  
    {
        /// <summary>
        /// The lowercase, space-separated "language configuration" differs from the entity name
        /// "LanguageConfiguration".
        /// </summary>
        public static string LanguageConfiguration_ => "language configuration";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Lösung  
    {
        /// <summary>
        /// The view text equals the entity name "Lösung", including the ö.
        /// </summary>
        public static string Lösung_ => "Lösung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Organisation  
    {
        public static string Organisation_ => "Organisation";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürAnsprechpersonAuswahl  
    {
        /// <summary>
        /// The view text has a lowercase "auswahl". It does not equal
        /// FormViews.AnsprechpersonAuswahl.AnsprechpersonAuswahl_, which is "Ansprechperson
        /// Auswahl".
        /// </summary>
        public static string AnsprechpersonAuswahl => "Ansprechperson auswahl";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürDateiauswahl  
    {
        /// <summary>
        /// The view text inserts spaces and a lowercase "für" into the entity name
        /// "ParameterFürDateiauswahl".
        /// </summary>
        public static string ParameterFürDateiauswahl_ => "Parameter für Dateiauswahl";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürEMailVersand  
    {
        /// <summary>
        /// The class holds six views. Because "Gesamtformular Empfangsbestätigung" contains
        /// "Empfangsbestätigung", a Contains or EndsWith search for the shorter text matches both.
        /// Only exact equality tells them apart.
        /// </summary>
        public static string GesamtformularEmpfangsbestätigung => "Gesamtformular Empfangsbestätigung";
        public static string Empfangsbestätigung => "Empfangsbestätigung";
        /// <summary>
        /// "Templates" is plural and is a different string from the entity name "Template" and from
        /// the view FormViews.Template.Template_.
        /// </summary>
        public static string Templates => "Templates";
        /// <summary>
        /// The same containment holds as for the Empfangsbestätigung pair. "Gesamtformular
        /// Rückmeldung" ends with "Rückmeldung", so only exact comparison separates the two views.
        /// </summary>
        public static string GesamtformularRückmeldung => "Gesamtformular Rückmeldung";
        public static string Rückmeldung => "Rückmeldung";
        /// <summary>
        /// None of the six views in this class equals the entity name "ParameterFürEMailVersand".
        /// </summary>
        public static string Verlauf => "Verlauf";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürNeueEreignisse  
    {
        /// <summary>
        /// The view text is the entity name with spaces and lowercase "für" and "neue".
        /// </summary>
        public static string ParameterFürNeueEreignisse_ => "Parameter für neue Ereignisse";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürNeuesTicket  
    {
        /// <summary>
        /// The class lists four views. The first corresponds to the entity name, and the others
        /// name parts of it.
        /// </summary>
        public static string ParameterFürNeuesTicket_ => "Parameter für neues Ticket";
        /// <summary>
        /// The slash here has no surrounding spaces, unlike the " / " separator in the Ereignis and
        /// Ticket views. Splitting on " / " leaves "Kunde/Lösung" as a single piece.
        /// </summary>
        public static string KundeLösung => "Kunde/Lösung";
        public static string DringlichkeitAbrechenbarkeit => "Dringlichkeit/Abrechenbarkeit";
        /// <summary>
        /// The view text is in German with spaces, and ends in the lowercase "eingegangen".
        /// </summary>
        public static string InformationenFürTicketEingegangen => "Informationen für Ticket eingegangen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürTicketzusammenführung  
    {
        /// <summary>
        /// The view text is the entity name with spaces and a lowercase "für".
        /// </summary>
        public static string ParameterFürTicketzusammenführung_ => "Parameter für Ticketzusammenführung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Privilege  
    {
        /// <summary>
        /// The class is named after the English entity "Privilege", but its only view is the German
        /// "Berechtigung".
        /// </summary>
        public static string Berechtigung => "Berechtigung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Referenzliste  
    {
        /// <summary>
        /// The view text equals the entity name Entities.Referenzliste.
        /// </summary>
        public static string Referenzliste_ => "Referenzliste";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Template  
    {
        /// <summary>
        /// The singular "Template" is distinct from the plural "Templates" view in
        /// ParameterFürEMailVersand.
        /// </summary>
        public static string Template_ => "Template";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Templateinhalt  
    {
        /// <summary>
        /// The view text equals the entity name Entities.Templateinhalt.
        /// </summary>
        public static string Templateinhalt_ => "Templateinhalt";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ticket  
    {
        /// <summary>
        /// The class holds ten views. A StartsWith("Ticket") test matches the first seven but not
        /// the two starting with "Ereignis" or "Parameter für Rückmeldung", so prefix checks cannot
        /// pick out a single view.
        /// </summary>
        public static string Ticket_ => "Ticket";
        /// <summary>
        /// This text contains parentheses and is itself a prefix of TicketZusammengeführtÖffnen. A
        /// StartsWith test with it therefore matches both views.
        /// </summary>
        public static string TicketZusammengeführt => "Ticket (Zusammengeführt)";
        /// <summary>
        /// The three dots are three separate period characters in the literal. A single ellipsis
        /// character does not compare equal to them.
        /// </summary>
        public static string TicketZusammengeführtÖffnen => "Ticket (Zusammengeführt) / Öffnen...";
        public static string TicketEinordnung => "Ticket / Einordnung";
        /// <summary>
        /// The text contains a second slash inside "r/o". Splitting it on "/" yields three parts:
        /// "Ticket ", " Einordnung r" and "o". Splitting on " / " yields two: "Ticket" and
        /// "Einordnung r/o".
        /// </summary>
        public static string TicketEinordnungRO => "Ticket / Einordnung r/o";
        public static string TicketEinstufung => "Ticket / Einstufung";
        public static string TicketHandlungsbedarf => "Ticket / Handlungsbedarf";
        /// <summary>
        /// Although declared in the Ticket class, this view text and the next begin with "Ereignis
        /// / ". A search by that prefix finds them together with the views in the Ereignis class.
        /// </summary>
        public static string EreignisZusammengeführtesTicket => "Ereignis / Zusammengeführtes Ticket";
        public static string EreignisTicketGesplittet => "Ereignis / Ticket gesplittet";
        /// <summary>
        /// The view text has no slash separator, unlike most other entries in this class.
        /// </summary>
        public static string ParameterFürRückmeldung => "Parameter für Rückmeldung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ticketabbrechnung  
    {
        /// <summary>
        /// The view text matches Entities.Ticketabbrechnung letter for letter.
        /// </summary>
        public static string Ticketabbrechnung_ => "Ticketabbrechnung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class User  
    {
        /// <summary>
        /// The view is the German "Benutzer", while the entity name is the English "User".
        /// </summary>
        public static string Benutzer => "Benutzer";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonAbrechenbarkeiten  
    {
        /// <summary>
        /// From here on, each VerwaltungVon class follows the same rule: the view text is the
        /// entity name split into words, with a lowercase "von".
        /// </summary>
        public static string VerwaltungVonAbrechenbarkeiten_ => "Verwaltung von Abrechenbarkeiten";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonAnsprechpersonen  
    {
        public static string VerwaltungVonAnsprechpersonen_ => "Verwaltung von Ansprechpersonen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonBenutzerCore  
    {
        /// <summary>
        /// The "Core" suffix of the class name does not appear in the view text "Verwaltung von
        /// Benutzer".
        /// </summary>
        public static string VerwaltungVonBenutzer => "Verwaltung von Benutzer";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonBerechtigungenCore  
    {
        /// <summary>
        /// As with VerwaltungVonBenutzerCore, the view text drops the "Core" suffix of the class
        /// and entity name.
        /// </summary>
        public static string VerwaltungVonBerechtigungen => "Verwaltung von Berechtigungen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonDatenmigrationsaufgaben  
    {
        public static string VerwaltungVonDatenmigrationsaufgaben_ => "Verwaltung von Datenmigrationsaufgaben";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonDatenmigrationsaufgabenausführungen  
    {
        /// <summary>
        /// The view text is spaced at "Verwaltung von" only. The long compound word with its ü
        /// stays in one piece.
        /// </summary>
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen_ => "Verwaltung von Datenmigrationsaufgabenausführungen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonDringlichkeiten  
    {
        public static string VerwaltungVonDringlichkeiten_ => "Verwaltung von Dringlichkeiten";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonEMailPostfächer  
    {
        /// <summary>
        /// The view text hyphenates "E-Mail-Postfächer", while the entity name is
        /// "VerwaltungVonEMailPostfächer".
        /// </summary>
        public static string VerwaltungVonEMailPostfächer_ => "Verwaltung von E-Mail-Postfächer";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonEreignisse  
    {
        public static string VerwaltungVonEreignisse_ => "Verwaltung von Ereignisse";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonEreignistyp  
    {
        public static string VerwaltungVonEreignistyp_ => "Verwaltung von Ereignistyp";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonKunden  
    {
        public static string VerwaltungVonKunden_ => "Verwaltung von Kunden";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonLösungen  
    {
        public static string VerwaltungVonLösungen_ => "Verwaltung von Lösungen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonOrganisationen  
    {
        public static string VerwaltungVonOrganisationen_ => "Verwaltung von Organisationen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonSpaltenkonfigurationen  
    {
        /// <summary>
        /// The view text is lowercase English, while the entity name
        /// Entities.VerwaltungVonSpaltenkonfigurationen is German.
        /// </summary>
        public static string AdministrationOfColumnConfiguration => "administration of column configuration";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonSprachenCore  
    {
        /// <summary>
        /// Unlike the Benutzer and Berechtigungen views, this view text keeps the Core suffix, in
        /// parentheses.
        /// </summary>
        public static string VerwaltungVonSprachenCore_ => "Verwaltung von Sprachen (Core)";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonTemplateinhalt  
    {
        public static string VerwaltungVonTemplateinhalt_ => "Verwaltung von Templateinhalt";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonTemplates  
    {
        public static string VerwaltungVonTemplates_ => "Verwaltung von Templates";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonTicketabbrechnungen  
    {
        public static string VerwaltungVonTicketabbrechnungen_ => "Verwaltung von Ticketabbrechnungen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the FormView names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class VerwaltungVonTickets  
    {
        /// <summary>
        /// The class offers the main view and a second one that follows the " / " pattern with the
        /// label "Checkboxen".
        /// </summary>
        public static string VerwaltungVonTickets_ => "Verwaltung von Tickets";
        /// <summary>
        /// The main view text "Verwaltung von Tickets" is a prefix of this one. StartsWith on it
        /// matches both views.
        /// </summary>
        public static string VerwaltungVonTicketsCheckboxen => "Verwaltung von Tickets / Checkboxen";
    }
}

namespace de.ixvivia.Assist.Objects.Names.Attributes
{
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Abrechenbarkeit  
    {
        /// <summary>
        /// Every Attributes class declared below begins with the same five attributes: Id, Loid,
        /// CreatedOn, UpdatedOn and SortKey. In each class, every value is exactly the member's own
        /// name.
        /// </summary>
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// "Bezeichnung" recurs as an attribute in Dringlichkeit, Dokument, EMailPostfach,
        /// Ereignisanhang and Ereignistyp. The class the caller reads it from is what ties it to
        /// one entity.
        /// </summary>
        public static string Bezeichnung  => "Bezeichnung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ansprechperson  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// The plural "EMailAdressen" is distinct from the singular "EMailAdresse" used in
        /// AnsprechpersonAuswahl, Organisation and ParameterFürAnsprechpersonAuswahl.
        /// </summary>
        public static string EMailAdressen  => "EMailAdressen";
        public static string Organisation  => "Organisation";
        public static string Vorname  => "Vorname";
        public static string Nachname  => "Nachname";
        public static string Titel  => "Titel";
        /// <summary>
        /// "Anzeige" is also an attribute in EMailAdresse, EMailPostfach, Ereignis, Kunde and
        /// Organisation.
        /// </summary>
        public static string Anzeige  => "Anzeige";
        public static string Auswahl  => "Auswahl";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class AnsprechpersonAuswahl  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// The attribute names here repeat entity names, "Ansprechperson", "Organisation" and
        /// "ParameterFürEMailVersand", as well as the attribute name "EMailAdresse".
        /// </summary>
        public static string Ansprechperson  => "Ansprechperson";
        public static string EMailAdresse  => "EMailAdresse";
        public static string Name  => "Name";
        public static string Organisation  => "Organisation";
        public static string ParameterFürEMailVersand  => "ParameterFürEMailVersand";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ColumnConfiguration  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// Several of these names end in "Loid" or "Name", pairing "UserLoid" with "UserName". The
        /// values are only the attribute names, not the data they hold.
        /// </summary>
        public static string UserLoid  => "UserLoid";
        public static string TableLoid  => "TableLoid";
        public static string Fieldname  => "Fieldname";
        public static string Width  => "Width";
        public static string UserName  => "UserName";
        /// <summary>
        /// "EntityNameOfTableView" and "TableViewName" are attribute names. Nothing in this class
        /// states which values they hold.
        /// </summary>
        public static string EntityNameOfTableView  => "EntityNameOfTableView";
        public static string TableViewName  => "TableViewName";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class DataMigrationTask  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Name  => "Name";
        /// <summary>
        /// Alongside "Name", the class carries "TechnicalName" and "ClassName" as separate
        /// attributes.
        /// </summary>
        public static string TechnicalName  => "TechnicalName";
        public static string ClassName  => "ClassName";
        public static string Description  => "Description";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class DataMigrationTaskExecution  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string DataMigrationTask  => "DataMigrationTask";
        /// <summary>
        /// Both "DataMigrationTask" and "DataMigrationTaskRef" are declared. The first has the same
        /// text as Entities.DataMigrationTask.
        /// </summary>
        public static string DataMigrationTaskRef  => "DataMigrationTaskRef";
        /// <summary>
        /// The two execution time attributes share the "Execution" prefix and differ only in
        /// "Started" and "Finished".
        /// </summary>
        public static string ExecutionStartedOn  => "ExecutionStartedOn";
        public static string ExecutionFinishedOn  => "ExecutionFinishedOn";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Dokument  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Bezeichnung  => "Bezeichnung";
        /// <summary>
        /// "Datei" is also an attribute in Ereignisanhang.
        /// </summary>
        public static string Datei  => "Datei";
        /// <summary>
        /// This attribute name is spelled "Ticketabrechnung" and is a different string from
        /// Entities.Ticketabbrechnung.
        /// </summary>
        public static string Ticketabrechnung  => "Ticketabrechnung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Dringlichkeit  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Bezeichnung  => "Bezeichnung";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class EMailAdresse  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Ansprechperson  => "Ansprechperson";
        /// <summary>
        /// "Adresse" is a separate attribute from "Anzeige" in the same class.
        /// </summary>
        public static string Adresse  => "Adresse";
        public static string Anzeige  => "Anzeige";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class EMailPostfach  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Anzeige  => "Anzeige";
        public static string Bezeichnung  => "Bezeichnung";
        /// <summary>
        /// The mailbox attributes keep separate names for the port and SSL settings, "Portnummer"
        /// against "SmtpPortnummer" and "SslVerschlüsselung" against "SmtpSslVerschlüsselung". Each
        /// name must be used exactly, including the ü.
        /// </summary>
        public static string Servername  => "Servername";
        public static string Portnummer  => "Portnummer";
        public static string Benutzername  => "Benutzername";
        public static string Passwort  => "Passwort";
        public static string SslVerschlüsselung  => "SslVerschlüsselung";
        public static string SmtpPortnummer  => "SmtpPortnummer";
        public static string SmtpSslVerschlüsselung  => "SmtpSslVerschlüsselung";
        /// <summary>
        /// The name begins with the capital umlaut Ö, spelled "Höchste", and ends in "Assist".
        /// Ordinal comparison must use this exact form.
        /// </summary>
        public static string HöchsteBereitsAbgefragteIdAssist  => "HöchsteBereitsAbgefragteIdAssist";
        public static string Aktiv  => "Aktiv";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ereignis  
    {
        /// <summary>
        /// This is the largest attribute class in the document. It repeats the five common
        /// attributes and then lists the event's own attributes.
        /// </summary>
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Anzeige  => "Anzeige";
        public static string Ticket  => "Ticket";
        public static string Typ  => "Typ";
        public static string Anhänge  => "Anhänge";
        public static string ErstelltVon  => "ErstelltVon";
        public static string OrganisationAnzeige  => "OrganisationAnzeige";
        public static string LösungAnzeige  => "LösungAnzeige";
        public static string Inhalt  => "Inhalt";
        /// <summary>
        /// "Inhalt" and "HtmlInhalt" are separate attribute names, and a lookup for one does not
        /// return the other.
        /// </summary>
        public static string HtmlInhalt  => "HtmlInhalt";
        /// <summary>
        /// Several attributes come in pairs with an "Anzeige" suffix, as "EMailVersendetAm" and
        /// "EMailVersendetAmAnzeige" below. "ErstelltAmAnzeige" is declared here without a plain
        /// "ErstelltAm" in this class.
        /// </summary>
        public static string ErstelltAmAnzeige  => "ErstelltAmAnzeige";
        public static string ÖffnenMöglich  => "ÖffnenMöglich";
        public static string NachrichtenId  => "NachrichtenId";
        public static string Aufwand  => "Aufwand";
        /// <summary>
        /// The EMail attributes share a common prefix, so StartsWith("EMail") matches all of them,
        /// from "EMailVon" through "EMailMessageId".
        /// </summary>
        public static string EMailVon  => "EMailVon";
        public static string EMailAn  => "EMailAn";
        /// <summary>
        /// This attribute is spelled "EMailCC" with a capital second C. In ParameterFürEMailVersand
        /// the copy attribute is "Cc", so the two differ in both prefix and case.
        /// </summary>
        public static string EMailCC  => "EMailCC";
        public static string EMailBetreff  => "EMailBetreff";
        public static string EMailZuVersenden  => "EMailZuVersenden";
        /// <summary>
        /// "EMailVersendetAm" is a prefix of "EMailVersendetAmAnzeige". StartsWith on it matches
        /// both attributes.
        /// </summary>
        public static string EMailVersendetAm  => "EMailVersendetAm";
        public static string EMailVersendetAmAnzeige  => "EMailVersendetAmAnzeige";
        public static string EMailZuVersendenError  => "EMailZuVersendenError";
        public static string EMailMessageId  => "EMailMessageId";
        /// <summary>
        /// The two colour attributes are plain attribute names. No colour values are defined here.
        /// </summary>
        public static string Hintergrundfarbe  => "Hintergrundfarbe";
        public static string Vordergrundfarbe  => "Vordergrundfarbe";
        /// <summary>
        /// The three "Ist" attributes share a prefix, and StartsWith("Ist") matches all three.
        /// </summary>
        public static string IstFakturiert  => "IstFakturiert";
        public static string IstGutgeschrieben  => "IstGutgeschrieben";
        public static string IstBehandelt  => "IstBehandelt";
        public static string KategorisierungErfolgreich  => "KategorisierungErfolgreich";
        /// <summary>
        /// The singular "Templateinhalt" also appears in KonfigurationAssist. The plural
        /// "Templateinhalte" appears in ParameterFürEMailVersand.
        /// </summary>
        public static string Templateinhalt  => "Templateinhalt";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ereignisanhang  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// Besides "Ereignis", the attachment class declares three parameter attributes:
        /// "ParameterEreignis", "ParameterTicketAnlegen" and "ParameterFürEMailVersand". Only the
        /// last equals an entity name.
        /// </summary>
        public static string Ereignis  => "Ereignis";
        public static string Bezeichnung  => "Bezeichnung";
        public static string Datei  => "Datei";
        public static string ParameterEreignis  => "ParameterEreignis";
        public static string ParameterTicketAnlegen  => "ParameterTicketAnlegen";
        public static string ParameterFürEMailVersand  => "ParameterFürEMailVersand";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Ereignistyp  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// "Icon" is the only attribute of that name in the document.
        /// </summary>
        public static string Icon  => "Icon";
        public static string Bezeichnung  => "Bezeichnung";
        /// <summary>
        /// "IstSystemereignis" is declared only in this class.
        /// </summary>
        public static string IstSystemereignis  => "IstSystemereignis";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class FilterkriteriumFürEMails  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Titel  => "Titel";
        /// <summary>
        /// The attribute name equals Entities.KonfigurationAssist. KonfigurationAssist in turn
        /// declares an attribute named "FilterkriteriumFürEMails".
        /// </summary>
        public static string KonfigurationAssist  => "KonfigurationAssist";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class KonfigurationAssist  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// The two mailbox attributes differ only in their endings, "Ticketeingang" and "Versand".
        /// Both begin with "EMailPostfachFür".
        /// </summary>
        public static string EMailPostfachFürTicketeingang  => "EMailPostfachFürTicketeingang";
        public static string EMailPostfachFürVersand  => "EMailPostfachFürVersand";
        /// <summary>
        /// The name starts with the uppercase "CSS" and is matched exactly as written.
        /// </summary>
        public static string CSSFürUnformatierteEMails  => "CSSFürUnformatierteEMails";
        public static string FilterkriteriumFürEMails  => "FilterkriteriumFürEMails";
        /// <summary>
        /// The name contains the umlaut-free "Alle" and the ü in "Versendungen" is absent, so it is
        /// plain ASCII apart from nothing. It must still be compared exactly.
        /// </summary>
        public static string AlleEMailVersendungenUmleitenNach  => "AlleEMailVersendungenUmleitenNach";
        public static string Templateinhalt  => "Templateinhalt";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Kunde  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Name  => "Name";
        /// <summary>
        /// "Debitor" is declared only in this class.
        /// </summary>
        public static string Debitor  => "Debitor";
        public static string Anzeige  => "Anzeige";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Language  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Name  => "Name";
        public static string IsoCode  => "IsoCode";
        /// <summary>
        /// "IsoCode" is a prefix of "IsoCodeSuffix", so StartsWith("IsoCode") matches both
        /// attributes.
        /// </summary>
        public static string IsoCodeSuffix  => "IsoCodeSuffix";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class LanguageConfiguration  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// The four language attribute names, "Languages", "AllowedLanguages", "BaseLanguage" and
        /// "ActiveLanguages", are distinct strings. Only "Languages" is a suffix of two others, so
        /// EndsWith("Languages") matches three of them.
        /// </summary>
        public static string Languages  => "Languages";
        public static string AllowedLanguages  => "AllowedLanguages";
        public static string BaseLanguage  => "BaseLanguage";
        public static string ActiveLanguages  => "ActiveLanguages";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class LanguageReference  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// Both attribute names here equal entity names from Entities, "LanguageConfiguration" and
        /// "Language".
        /// </summary>
        public static string LanguageConfiguration  => "LanguageConfiguration";
        public static string Language  => "Language";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Lösung  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Name  => "Name";
        public static string Kunde  => "Kunde";
        public static string Organisation  => "Organisation";
        /// <summary>
        /// "Ticket" and "AktiveTickets" are separate attributes. "Ticket" is contained in the
        /// second, so Contains("Ticket") matches both.
        /// </summary>
        public static string Ticket  => "Ticket";
        public static string AktiveTickets  => "AktiveTickets";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class Organisation  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Kunde  => "Kunde";
        /// <summary>
        /// "Kurzform" appears only in this class, next to "Name" and "Anzeige".
        /// </summary>
        public static string Kurzform  => "Kurzform";
        public static string EMailAdresse  => "EMailAdresse";
        public static string Telefonnummer  => "Telefonnummer";
        public static string Name  => "Name";
        public static string Anzeige  => "Anzeige";
        /// <summary>
        /// The plural "Ansprechpersonen" differs from the singular "Ansprechperson" attribute
        /// declared in other classes.
        /// </summary>
        public static string Ansprechpersonen  => "Ansprechpersonen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürAnsprechpersonAuswahl  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        public static string Ansprechperson  => "Ansprechperson";
        public static string EMailAdresse  => "EMailAdresse";
        public static string Organisation  => "Organisation";
        public static string Name  => "Name";
        /// <summary>
        /// "EMailAdresse" and "EMailAdresseString" are separate attributes, and the first is a
        /// prefix of the second.
        /// </summary>
        public static string EMailAdresseString  => "EMailAdresseString";
        /// <summary>
        /// The two "Erlaubte" attributes share a prefix, and StartsWith("Erlaubte") matches both.
        /// </summary>
        public static string ErlaubteEMailAdressen  => "ErlaubteEMailAdressen";
        public static string ErlaubteAnsprechpersonen  => "ErlaubteAnsprechpersonen";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürDateiauswahl  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// This class declares only one attribute beyond the five common ones.
        /// </summary>
        public static string PfadZurDatei  => "PfadZurDatei";
    }
    ///----------------------------------------------------------------------------
    /// <summary>
    /// Defines the Attribute names as a reference.
    /// </summary>
    ///----------------------------------------------------------------------------
    public static class ParameterFürEMailVersand  
    {
        public static string Id  => "Id";
        public static string Loid  => "Loid";
        public static string CreatedOn  => "CreatedOn";
        public static string UpdatedOn  => "UpdatedOn";
        public static string SortKey  => "SortKey";
        /// <summary>
        /// The mail parameter names are short German and English words. "Cc" here is mixed case,
        /// unlike "EMailCC" in Ereignis.
        /// </summary>
        public static string An  => "An";
        public static string Von  => "Von";
        public static string Cc  => "Cc";
        public static string Betreff  => "Betreff";
        public static string Inhalt  => "Inhalt";
        /// <summary>
        /// The attribute name equals Entities.AnsprechpersonAuswahl. AnsprechpersonAuswahl in turn
        /// declares an attribute named "ParameterFürEMailVersand".
        /// </summary>
        public static string AnsprechpersonAuswahl  => "AnsprechpersonAuswahl";
        public static string Aufwand  => "Aufwand";
        /// <summary>
        /// The plural "Templateinhalte" is not equal to the singular "Templateinhalt" used in
        /// Ereignis and KonfigurationAssist.
        /// </summary>
        public static string Templateinhalte  => "Templateinhalte";
        public static string Ticket  => "Ticket";
        public static string Anhänge  => "Anhänge";
        /// <summary>
        /// The name contains the umlaut ä in "Anhängen". It is a different string from the plural
        /// attribute "Anhänge" declared just above.
        /// </summary>
        public static string EMailVerlaufAnhängen  => "EMailVerlaufAnhängen";
    }
}
