namespace de.ixvivia.Progress.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute names per entity. Every class starts with Id, Loid, CreatedOn, UpdatedOn and
    /// SortKey; Loid's summary reads LOID while its value is "Loid", so go by the value.
    /// </summary>
    public static class Arbeitseinsatz
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Aufgabe
        /// </summary>
        public static string Aufgabe => "Aufgabe";

        /// <summary>
        /// Mitarbeiter
        /// </summary>
        public static string Mitarbeiter => "Mitarbeiter";

        /// <summary>
        /// BeginnDatum
        /// </summary>
        public static string BeginnDatum => "BeginnDatum";

        /// <summary>
        /// BeginnUhrzeit
        /// </summary>
        public static string BeginnUhrzeit => "BeginnUhrzeit";

        /// <summary>
        /// Beginn
        /// </summary>
        public static string Beginn => "Beginn";

        /// <summary>
        /// EndeDatum
        /// </summary>
        public static string EndeDatum => "EndeDatum";

        /// <summary>
        /// EndeUhrzeit
        /// </summary>
        public static string EndeUhrzeit => "EndeUhrzeit";

        /// <summary>
        /// Ende
        /// </summary>
        public static string Ende => "Ende";

        /// <summary>
        /// DauerInStunden
        /// </summary>
        public static string DauerInStunden => "DauerInStunden";
    }
    /// <summary>
    /// Task attributes; the *Anzeige entries sit next to the references they share a stem with,
    /// such as ErstelltVon and ZugewiesenAn.
    /// </summary>
    public static class Aufgabe
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// ErstelltVon
        /// </summary>
        public static string ErstelltVon => "ErstelltVon";

        /// <summary>
        /// Aufgabenbereich
        /// </summary>
        public static string Aufgabenbereich => "Aufgabenbereich";

        /// <summary>
        /// Titel
        /// </summary>
        public static string Titel => "Titel";

        /// <summary>
        /// Organisation
        /// </summary>
        public static string Organisation => "Organisation";

        /// <summary>
        /// URL
        /// </summary>
        public static string URL => "URL";

        /// <summary>
        /// Beschreibung
        /// </summary>
        public static string Beschreibung => "Beschreibung";

        /// <summary>
        /// ÜbergeordnetesZiel
        /// </summary>
        public static string ÜbergeordnetesZiel => "ÜbergeordnetesZiel";

        /// <summary>
        /// VoraussetzungFür
        /// </summary>
        public static string VoraussetzungFür => "VoraussetzungFür";

        /// <summary>
        /// Voraussetzungen
        /// </summary>
        public static string Voraussetzungen => "Voraussetzungen";

        /// <summary>
        /// ZuErledigenBis
        /// </summary>
        public static string ZuErledigenBis => "ZuErledigenBis";

        /// <summary>
        /// ZugewiesenAn
        /// </summary>
        public static string ZugewiesenAn => "ZugewiesenAn";

        /// <summary>
        /// Erledigt
        /// </summary>
        public static string Erledigt => "Erledigt";

        /// <summary>
        /// ErledigtAm
        /// </summary>
        public static string ErledigtAm => "ErledigtAm";

        /// <summary>
        /// Begonnen
        /// </summary>
        public static string Begonnen => "Begonnen";

        /// <summary>
        /// BegonnenAm
        /// </summary>
        public static string BegonnenAm => "BegonnenAm";

        /// <summary>
        /// Einsätze
        /// </summary>
        public static string Einsätze => "Einsätze";

        /// <summary>
        /// ForeColor
        /// </summary>
        public static string ForeColor => "ForeColor";

        /// <summary>
        /// BackColor
        /// </summary>
        public static string BackColor => "BackColor";

        /// <summary>
        /// SummeArbeitseinsätzeInStunden
        /// </summary>
        public static string SummeArbeitseinsätzeInStunden => "SummeArbeitseinsätzeInStunden";

        /// <summary>
        /// IstInBearbeitung
        /// </summary>
        public static string IstInBearbeitung => "IstInBearbeitung";

        /// <summary>
        /// ErstelltVonAnzeige
        /// </summary>
        public static string ErstelltVonAnzeige => "ErstelltVonAnzeige";

        /// <summary>
        /// ZugewiesenAnAnzeige
        /// </summary>
        public static string ZugewiesenAnAnzeige => "ZugewiesenAnAnzeige";

        /// <summary>
        /// OrganisationAnzeige
        /// </summary>
        public static string OrganisationAnzeige => "OrganisationAnzeige";

        /// <summary>
        /// ErinnerungGesendetAm
        /// </summary>
        public static string ErinnerungGesendetAm => "ErinnerungGesendetAm";
    }
    public static class Aufgabenbereich
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Bezeichnung
        /// </summary>
        public static string Bezeichnung => "Bezeichnung";
    }
    public static class Mitarbeiter
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// Personalnummer
        /// </summary>
        public static string Personalnummer => "Personalnummer";

        /// <summary>
        /// Vorname
        /// </summary>
        public static string Vorname => "Vorname";

        /// <summary>
        /// Nachname
        /// </summary>
        public static string Nachname => "Nachname";

        /// <summary>
        /// Fremdorganisation
        /// </summary>
        public static string Fremdorganisation => "Fremdorganisation";

        /// <summary>
        /// Ausgetreten
        /// </summary>
        public static string Ausgetreten => "Ausgetreten";

        /// <summary>
        /// EMailAdresse
        /// </summary>
        public static string EMailAdresse => "EMailAdresse";

        /// <summary>
        /// ForeColor
        /// </summary>
        public static string ForeColor => "ForeColor";

        /// <summary>
        /// BackColor
        /// </summary>
        public static string BackColor => "BackColor";
    }
    public static class Ziel
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Bezeichnung
        /// </summary>
        public static string Bezeichnung => "Bezeichnung";
    }
    /// <summary>
    /// Search form attributes; like the other Verwaltung classes it adds Owner after the five
    /// common entries.
    /// </summary>
    public static class VerwaltungVonAufgaben
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Suchbegriff
        /// </summary>
        public static string Suchbegriff => "Suchbegriff";

        /// <summary>
        /// Bereich
        /// </summary>
        public static string Bereich => "Bereich";

        /// <summary>
        /// Organisation
        /// </summary>
        public static string Organisation => "Organisation";

        /// <summary>
        /// ZugewiesenAn
        /// </summary>
        public static string ZugewiesenAn => "ZugewiesenAn";

        /// <summary>
        /// ErstelltVon
        /// </summary>
        public static string ErstelltVon => "ErstelltVon";

        /// <summary>
        /// ErstelltAm
        /// </summary>
        public static string ErstelltAm => "ErstelltAm";

        /// <summary>
        /// Ziel
        /// </summary>
        public static string Ziel => "Ziel";

        /// <summary>
        /// Erledigt
        /// </summary>
        public static string Erledigt => "Erledigt";

        /// <summary>
        /// NichtErledigt
        /// </summary>
        public static string NichtErledigt => "NichtErledigt";

        /// <summary>
        /// AlleTrefferAnzeigen
        /// </summary>
        public static string AlleTrefferAnzeigen => "AlleTrefferAnzeigen";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// Aufgaben
        /// </summary>
        public static string Aufgaben => "Aufgaben";
    }
    public static class VerwaltungVonAufgabenbereiche
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Aufgabenbereiche
        /// </summary>
        public static string Aufgabenbereiche => "Aufgabenbereiche";
    }
    public static class VerwaltungVonMitarbeiter
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Suchbegriff
        /// </summary>
        public static string Suchbegriff => "Suchbegriff";

        /// <summary>
        /// AuchAusgetretene
        /// </summary>
        public static string AuchAusgetretene => "AuchAusgetretene";

        /// <summary>
        /// AuchVonFremdorganisationen
        /// </summary>
        public static string AuchVonFremdorganisationen => "AuchVonFremdorganisationen";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// SelektierterMitarbeiter
        /// </summary>
        public static string SelektierterMitarbeiter => "SelektierterMitarbeiter";

        /// <summary>
        /// Mitarbeiter
        /// </summary>
        public static string Mitarbeiter => "Mitarbeiter";

        /// <summary>
        /// LöschenMöglich
        /// </summary>
        public static string LöschenMöglich => "LöschenMöglich";
    }
    public static class VerwaltungVonZiele
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Ziele
        /// </summary>
        public static string Ziele => "Ziele";
    }
    public static class VerwaltungVonDatenmigrationsaufgabenausführungen
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Datenmigrationsaufgabenausführungen
        /// </summary>
        public static string Datenmigrationsaufgabenausführungen => "Datenmigrationsaufgabenausführungen";
    }
    /// <summary>
    /// Holds DataMigrationTask and DataMigrationTaskRef as two separate names, so both must be
    /// kept.
    /// </summary>
    public static class DataMigrationTaskExecution
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// DataMigrationTask
        /// </summary>
        public static string DataMigrationTask => "DataMigrationTask";

        /// <summary>
        /// DataMigrationTaskRef
        /// </summary>
        public static string DataMigrationTaskRef => "DataMigrationTaskRef";

        /// <summary>
        /// ExecutionStartedOn
        /// </summary>
        public static string ExecutionStartedOn => "ExecutionStartedOn";

        /// <summary>
        /// ExecutionFinishedOn
        /// </summary>
        public static string ExecutionFinishedOn => "ExecutionFinishedOn";
    }
    public static class VerwaltungVonDatenmigrationsaufgaben
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Datenmigrationsaufgaben
        /// </summary>
        public static string Datenmigrationsaufgaben => "Datenmigrationsaufgaben";
    }
    public static class DataMigrationTask
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Name
        /// </summary>
        public static string Name => "Name";

        /// <summary>
        /// TechnicalName
        /// </summary>
        public static string TechnicalName => "TechnicalName";

        /// <summary>
        /// ClassName
        /// </summary>
        public static string ClassName => "ClassName";

        /// <summary>
        /// Description
        /// </summary>
        public static string Description => "Description";
    }
    public static class UserPrivilege
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// User
        /// </summary>
        public static string User => "User";

        /// <summary>
        /// Privilege
        /// </summary>
        public static string Privilege => "Privilege";
    }
    /// <summary>
    /// Password sits next to PasswordHash and PasswordSalt as separate attribute names; keep all
    /// three when changing this list.
    /// </summary>
    public static class User
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// FirstName
        /// </summary>
        public static string FirstName => "FirstName";

        /// <summary>
        /// LastName
        /// </summary>
        public static string LastName => "LastName";

        /// <summary>
        /// Fullname
        /// </summary>
        public static string Fullname => "Fullname";

        /// <summary>
        /// UserName
        /// </summary>
        public static string UserName => "UserName";

        /// <summary>
        /// Comment
        /// </summary>
        public static string Comment => "Comment";

        /// <summary>
        /// Password
        /// </summary>
        public static string Password => "Password";

        /// <summary>
        /// PasswordHash
        /// </summary>
        public static string PasswordHash => "PasswordHash";

        /// <summary>
        /// PasswordSalt
        /// </summary>
        public static string PasswordSalt => "PasswordSalt";

        /// <summary>
        /// Privileges
        /// </summary>
        public static string Privileges => "Privileges";

        /// <summary>
        /// Hidden
        /// </summary>
        public static string Hidden => "Hidden";

        /// <summary>
        /// Language
        /// </summary>
        public static string Language => "Language";
    }
    public static class Privilege
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Name
        /// </summary>
        public static string Name => "Name";
    }
    public static class Language
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Name
        /// </summary>
        public static string Name => "Name";

        /// <summary>
        /// IsoCode
        /// </summary>
        public static string IsoCode => "IsoCode";

        /// <summary>
        /// IsoCodeSuffix
        /// </summary>
        public static string IsoCodeSuffix => "IsoCodeSuffix";
    }
    /// <summary>
    /// Four language list names, Languages, AllowedLanguages, BaseLanguage and ActiveLanguages, are
    /// separate keys and should not be merged.
    /// </summary>
    public static class LanguageConfiguration
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Languages
        /// </summary>
        public static string Languages => "Languages";

        /// <summary>
        /// AllowedLanguages
        /// </summary>
        public static string AllowedLanguages => "AllowedLanguages";

        /// <summary>
        /// BaseLanguage
        /// </summary>
        public static string BaseLanguage => "BaseLanguage";

        /// <summary>
        /// ActiveLanguages
        /// </summary>
        public static string ActiveLanguages => "ActiveLanguages";
    }
    public static class LanguageReference
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// LanguageConfiguration
        /// </summary>
        public static string LanguageConfiguration => "LanguageConfiguration";

        /// <summary>
        /// Language
        /// </summary>
        public static string Language => "Language";
    }
    public static class VerwaltungVonBenutzerCore
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Suchbegriff
        /// </summary>
        public static string Suchbegriff => "Suchbegriff";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// Benutzer
        /// </summary>
        public static string Benutzer => "Benutzer";
    }
    public static class VerwaltungVonBerechtigungenCore
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Berechtigungen
        /// </summary>
        public static string Berechtigungen => "Berechtigungen";
    }
    public static class VerwaltungVonSprachenCore
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Sprachen
        /// </summary>
        public static string Sprachen => "Sprachen";
    }
    public static class BenutzerspezifischeKonfiguration
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// Mitarbeiter
        /// </summary>
        public static string Mitarbeiter => "Mitarbeiter";
    }
    public static class Organisation
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Name
        /// </summary>
        public static string Name => "Name";

        /// <summary>
        /// Kurzform
        /// </summary>
        public static string Kurzform => "Kurzform";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// Anschrift
        /// </summary>
        public static string Anschrift => "Anschrift";

        /// <summary>
        /// EMailAdresse
        /// </summary>
        public static string EMailAdresse => "EMailAdresse";

        /// <summary>
        /// Telefonnummer
        /// </summary>
        public static string Telefonnummer => "Telefonnummer";

        /// <summary>
        /// Homepage
        /// </summary>
        public static string Homepage => "Homepage";

        /// <summary>
        /// Domäne
        /// </summary>
        public static string Domäne => "Domäne";

        /// <summary>
        /// Ansprechpersonen
        /// </summary>
        public static string Ansprechpersonen => "Ansprechpersonen";
    }
    /// <summary>
    /// Holds two port and SSL pairs, one plain and one with the Smtp prefix, so each must be looked
    /// up by its own name.
    /// </summary>
    public static class EMailPostfach
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// Bezeichnung
        /// </summary>
        public static string Bezeichnung => "Bezeichnung";

        /// <summary>
        /// Servername
        /// </summary>
        public static string Servername => "Servername";

        /// <summary>
        /// Portnummer
        /// </summary>
        public static string Portnummer => "Portnummer";

        /// <summary>
        /// Benutzername
        /// </summary>
        public static string Benutzername => "Benutzername";

        /// <summary>
        /// Passwort
        /// </summary>
        public static string Passwort => "Passwort";

        /// <summary>
        /// SslVerschlüsselung
        /// </summary>
        public static string SslVerschlüsselung => "SslVerschlüsselung";

        /// <summary>
        /// SmtpPortnummer
        /// </summary>
        public static string SmtpPortnummer => "SmtpPortnummer";

        /// <summary>
        /// SmtpSslVerschlüsselung
        /// </summary>
        public static string SmtpSslVerschlüsselung => "SmtpSslVerschlüsselung";

        /// <summary>
        /// HöchsteBereitsAbgefragteId
        /// </summary>
        public static string HöchsteBereitsAbgefragteId => "HöchsteBereitsAbgefragteId";

        /// <summary>
        /// Aktiv
        /// </summary>
        public static string Aktiv => "Aktiv";
    }
    public static class VerwaltungVonEMailPostfächer
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Owner
        /// </summary>
        public static string Owner => "Owner";

        /// <summary>
        /// EMailPostfächer
        /// </summary>
        public static string EMailPostfächer => "EMailPostfächer";
    }
    public static class KonfigurationProgress
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Standardland
        /// </summary>
        public static string Standardland => "Standardland";

        /// <summary>
        /// EMailPostfachFürVersand
        /// </summary>
        public static string EMailPostfachFürVersand => "EMailPostfachFürVersand";

        /// <summary>
        /// CSSFürUnformatierteEMails
        /// </summary>
        public static string CSSFürUnformatierteEMails => "CSSFürUnformatierteEMails";

        /// <summary>
        /// AlleEMailVersendungenUmleitenNach
        /// </summary>
        public static string AlleEMailVersendungenUmleitenNach => "AlleEMailVersendungenUmleitenNach";
    }
    public static class Adresse
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Ansprechperson
        /// </summary>
        public static string Ansprechperson => "Ansprechperson";

        /// <summary>
        /// Anschrift
        /// </summary>
        public static string Anschrift => "Anschrift";

        /// <summary>
        /// Bemerkung
        /// </summary>
        public static string Bemerkung => "Bemerkung";

        /// <summary>
        /// Anzeige
        /// </summary>
        public static string Anzeige => "Anzeige";

        /// <summary>
        /// Kategorie
        /// </summary>
        public static string Kategorie => "Kategorie";
    }
    /// <summary>
    /// StraßeUndHausnummer and the two text fields are kept next to Straße and Hausnummer as names
    /// of their own.
    /// </summary>
    public static class Anschrift
    {
        /// <summary>
        /// Id
        /// </summary>
        public static string Id => "Id";

        /// <summary>
        /// LOID
        /// </summary>
        public static string Loid => "Loid";

        /// <summary>
        /// CreatedOn
        /// </summary>
        public static string CreatedOn => "CreatedOn";

        /// <summary>
        /// UpdatedOn
        /// </summary>
        public static string UpdatedOn => "UpdatedOn";

        /// <summary>
        /// SortKey
        /// </summary>
        public static string SortKey => "SortKey";

        /// <summary>
        /// Organisation
        /// </summary>
        public static string Organisation => "Organisation";

        /// <summary>
        /// Adresse
        /// </summary>
        public static string Adresse => "Adresse";

        /// <summary>
        /// Straße
        /// </summary>
        public static string Straße => "Straße";

        /// <summary>
        /// Hausnummer
        /// </summary>
        public static string Hausnummer => "Hausnummer";

        /// <summary>
        /// StraßeUndHausnummer
        /// </summary>
        public static string StraßeUndHausnummer => "StraßeUndHausnummer";

        /// <summary>
        /// Postleitzahl
        /// </summary>
        public static string Postleitzahl => "Postleitzahl";

        /// <summary>
        /// Ort
        /// </summary>
        public static string Ort => "Ort";

        /// <summary>
        /// Land
        /// </summary>
        public static string Land => "Land";

        /// <summary>
        /// MehrzeiligerText
        /// </summary>
        public static string MehrzeiligerText => "MehrzeiligerText";

        /// <summary>
        /// EinzeiligerText
        /// </summary>
        public static string EinzeiligerText => "EinzeiligerText";
    }
}
