namespace de.ixvivia.Progress.Objects.Names
{
    /// <summary>
    /// Table names that are the same as the entity names in Entities; a table renamed in the schema
    /// must be changed here and not in Entities, since the two lists are only equal by value.
    /// </summary>
    public static class DatabaseTables
    {
        /// <summary>
        /// Adresse
        /// </summary>
        public static string Adresse => "Adresse";

        /// <summary>
        /// Anschrift
        /// </summary>
        public static string Anschrift => "Anschrift";

        /// <summary>
        /// Ansprechperson
        /// </summary>
        public static string Ansprechperson => "Ansprechperson";

        /// <summary>
        /// Arbeitseinsatz
        /// </summary>
        public static string Arbeitseinsatz => "Arbeitseinsatz";

        /// <summary>
        /// Aufgabe
        /// </summary>
        public static string Aufgabe => "Aufgabe";

        /// <summary>
        /// Aufgabenbereich
        /// </summary>
        public static string Aufgabenbereich => "Aufgabenbereich";

        /// <summary>
        /// User
        /// </summary>
        public static string User => "User";

        /// <summary>
        /// UserPrivilege
        /// </summary>
        public static string UserPrivilege => "UserPrivilege";

        /// <summary>
        /// BenutzerspezifischeKonfiguration
        /// </summary>
        public static string BenutzerspezifischeKonfiguration => "BenutzerspezifischeKonfiguration";

        /// <summary>
        /// Privilege
        /// </summary>
        public static string Privilege => "Privilege";

        /// <summary>
        /// DataMigrationTask
        /// </summary>
        public static string DataMigrationTask => "DataMigrationTask";

        /// <summary>
        /// DataMigrationTaskExecution
        /// </summary>
        public static string DataMigrationTaskExecution => "DataMigrationTaskExecution";

        /// <summary>
        /// EMailAdresse
        /// </summary>
        public static string EMailAdresse => "EMailAdresse";

        /// <summary>
        /// EMailPostfach
        /// </summary>
        public static string EMailPostfach => "EMailPostfach";

        /// <summary>
        /// KonfigurationProgress
        /// </summary>
        public static string KonfigurationProgress => "KonfigurationProgress";

        /// <summary>
        /// LanguageConfiguration
        /// </summary>
        public static string LanguageConfiguration => "LanguageConfiguration";

        /// <summary>
        /// Land
        /// </summary>
        public static string Land => "Land";

        /// <summary>
        /// Mitarbeiter
        /// </summary>
        public static string Mitarbeiter => "Mitarbeiter";

        /// <summary>
        /// Organisation
        /// </summary>
        public static string Organisation => "Organisation";

        /// <summary>
        /// Language
        /// </summary>
        public static string Language => "Language";

        /// <summary>
        /// LanguageReference
        /// </summary>
        public static string LanguageReference => "LanguageReference";

        /// <summary>
        /// Telefonnummer
        /// </summary>
        public static string Telefonnummer => "Telefonnummer";

        /// <summary>
        /// Verwendungskategorie
        /// </summary>
        public static string Verwendungskategorie => "Verwendungskategorie";

        /// <summary>
        /// Ziel
        /// </summary>
        public static string Ziel => "Ziel";

        /// <summary>
        /// VerwaltungVonAufgaben
        /// </summary>
        public static string VerwaltungVonAufgaben => "VerwaltungVonAufgaben";

        /// <summary>
        /// VerwaltungVonAufgabenbereiche
        /// </summary>
        public static string VerwaltungVonAufgabenbereiche => "VerwaltungVonAufgabenbereiche";

        /// <summary>
        /// VerwaltungVonBenutzerCore
        /// </summary>
        public static string VerwaltungVonBenutzerCore => "VerwaltungVonBenutzerCore";

        /// <summary>
        /// VerwaltungVonBerechtigungenCore
        /// </summary>
        public static string VerwaltungVonBerechtigungenCore => "VerwaltungVonBerechtigungenCore";

        /// <summary>
        /// VerwaltungVonDatenmigrationsaufgaben
        /// </summary>
        public static string VerwaltungVonDatenmigrationsaufgaben => "VerwaltungVonDatenmigrationsaufgaben";

        /// <summary>
        /// VerwaltungVonDatenmigrationsaufgabenausführungen
        /// </summary>
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen => "VerwaltungVonDatenmigrationsaufgabenausführungen";

        /// <summary>
        /// VerwaltungVonEMailPostfächer
        /// </summary>
        public static string VerwaltungVonEMailPostfächer => "VerwaltungVonEMailPostfächer";

        /// <summary>
        /// VerwaltungVonMitarbeiter
        /// </summary>
        public static string VerwaltungVonMitarbeiter => "VerwaltungVonMitarbeiter";

        /// <summary>
        /// VerwaltungVonOrganisationen
        /// </summary>
        public static string VerwaltungVonOrganisationen => "VerwaltungVonOrganisationen";

        /// <summary>
        /// VerwaltungVonSprachenCore
        /// </summary>
        public static string VerwaltungVonSprachenCore => "VerwaltungVonSprachenCore";

        /// <summary>
        /// VerwaltungVonZiele
        /// </summary>
        public static string VerwaltungVonZiele => "VerwaltungVonZiele";
    }
}
