/*
 * Maps each entity to its database table name, and each table name equals the name of the matching
 * data object class. ServerZuweisen builds its update from the Firewallregel and Server entries,
 * so changing either string changes the SQL it sends.
 */
namespace de.ixvivia.FirewallManager.Objects.Names
{
    public static class DatabaseTables
    {
        /// <summary>
        /// User is a reserved word in SQL Server, so SQL built from this name needs brackets, as
        /// ServerZuweisen uses for Server.
        /// </summary>
        public static string User => "User";
        public static string UserPrivilege => "UserPrivilege";
        public static string Privilege => "Privilege";
        public static string DataMigrationTask => "DataMigrationTask";
        public static string DataMigrationTaskExecution => "DataMigrationTaskExecution";
        public static string EntfernterHost => "EntfernterHost";
        /// <summary>
        /// ServerZuweisen inserts this name without brackets, so it must stay a plain identifier.
        /// </summary>
        public static string Firewallregel => "Firewallregel";
        public static string KonfigurationFirewallManager => "KonfigurationFirewallManager";
        public static string LanguageConfiguration => "LanguageConfiguration";
        public static string Organisation => "Organisation";
        /// <summary>
        /// ServerZuweisen wraps this name in brackets inside its join.
        /// </summary>
        public static string Server => "Server";
        public static string ColumnConfiguration => "ColumnConfiguration";
        public static string Language => "Language";
        public static string LanguageReference => "LanguageReference";
        public static string VerwaltungVonBenutzerCore => "VerwaltungVonBenutzerCore";
        public static string VerwaltungVonBerechtigungenCore => "VerwaltungVonBerechtigungenCore";
        public static string VerwaltungVonDatenmigrationsaufgaben => "VerwaltungVonDatenmigrationsaufgaben";
        /// <summary>
        /// The ü in this name goes into SQL text unchanged.
        /// </summary>
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen => "VerwaltungVonDatenmigrationsaufgabenausführungen";
        public static string VerwaltungVonFirewallregeln => "VerwaltungVonFirewallregeln";
        public static string VerwaltungVonOrganisationen => "VerwaltungVonOrganisationen";
        public static string VerwaltungVonServer => "VerwaltungVonServer";
        public static string VerwaltungVonSpaltenkonfigurationen => "VerwaltungVonSpaltenkonfigurationen";
        public static string VerwaltungVonSprachenCore => "VerwaltungVonSprachenCore";
    }
}
