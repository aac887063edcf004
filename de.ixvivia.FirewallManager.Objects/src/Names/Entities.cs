/*
 * Gives the entity names, one per data object class, each equal to its class name and to the
 * matching DatabaseTables string.
 */
namespace de.ixvivia.FirewallManager.Objects.Names
{
    public static class Entities
    {
        /// <summary>
        /// Same strings as DatabaseTables, but nothing links the two classes, so a change here does
        /// not carry over to table names.
        /// </summary>
        public static string User => "User";
        public static string UserPrivilege => "UserPrivilege";
        public static string Privilege => "Privilege";
        public static string DataMigrationTask => "DataMigrationTask";
        public static string DataMigrationTaskExecution => "DataMigrationTaskExecution";
        public static string EntfernterHost => "EntfernterHost";
        /// <summary>
        /// Matches DatabaseTables.Firewallregel; if one is renamed, the other must be renamed too
        /// to keep entity and table aligned.
        /// </summary>
        public static string Firewallregel => "Firewallregel";
        public static string KonfigurationFirewallManager => "KonfigurationFirewallManager";
        public static string LanguageConfiguration => "LanguageConfiguration";
        public static string Organisation => "Organisation";
        public static string Server => "Server";
        public static string ColumnConfiguration => "ColumnConfiguration";
        public static string Language => "Language";
        public static string LanguageReference => "LanguageReference";
        public static string VerwaltungVonBenutzerCore => "VerwaltungVonBenutzerCore";
        public static string VerwaltungVonBerechtigungenCore => "VerwaltungVonBerechtigungenCore";
        public static string VerwaltungVonDatenmigrationsaufgaben => "VerwaltungVonDatenmigrationsaufgaben";
        /// <summary>
        /// The ü is part of the entity name, as in the data object class.
        /// </summary>
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen => "VerwaltungVonDatenmigrationsaufgabenausführungen";
        public static string VerwaltungVonFirewallregeln => "VerwaltungVonFirewallregeln";
        public static string VerwaltungVonOrganisationen => "VerwaltungVonOrganisationen";
        public static string VerwaltungVonServer => "VerwaltungVonServer";
        public static string VerwaltungVonSpaltenkonfigurationen => "VerwaltungVonSpaltenkonfigurationen";
        public static string VerwaltungVonSprachenCore => "VerwaltungVonSprachenCore";
    }
}
