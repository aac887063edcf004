/*
 * Returns each entity name as a string equal to its own property name. All 39 members use nameof,
 * so the values are fixed at compile time and always match the identifiers. It lists the same
 * members in the same order as DatabaseTables; where that class hardcodes three table strings,
 * this one keeps the property names.
 */
namespace de.ixvivia.SolutionManager.Objects.Names
{
    public static class Entities
    {
        /// <summary>
        /// Because nameof yields the identifier, renaming a property here silently changes the
        /// string every caller receives. Code that stores or compares these values would then no
        /// longer match.
        /// </summary>
        public static string Anwendungsbereitstellung => nameof(Anwendungsbereitstellung);
        public static string Anwendungstyp => nameof(Anwendungstyp);
        public static string User => nameof(User);
        public static string UserPrivilege => nameof(UserPrivilege);
        public static string Privilege => nameof(Privilege);
        public static string Datenbank => nameof(Datenbank);
        public static string Datenbankzugangsdaten => nameof(Datenbankzugangsdaten);
        public static string DataMigrationTask => nameof(DataMigrationTask);
        public static string DataMigrationTaskExecution => nameof(DataMigrationTaskExecution);
        public static string Dienstkonfiguration => nameof(Dienstkonfiguration);
        public static string Dokument => nameof(Dokument);
        public static string Entität => nameof(Entität);
        public static string Entitätenverweis => nameof(Entitätenverweis);
        public static string HostAbhängigeEinstellungenSolutionManager => nameof(HostAbhängigeEinstellungenSolutionManager);
        public static string KonfigurationSolutionManager => nameof(KonfigurationSolutionManager);
        public static string LanguageConfiguration => nameof(LanguageConfiguration);
        public static string Kunde => nameof(Kunde);
        /// <summary>
        /// Non-ASCII identifiers such as Lösung are kept as they are, so the returned string
        /// contains ö.
        /// </summary>
        public static string Lösung => nameof(Lösung);
        public static string Lösungsverweis => nameof(Lösungsverweis);
        public static string Organisation => nameof(Organisation);
        public static string ParameterFürCodeGenerieren => nameof(ParameterFürCodeGenerieren);
        public static string ParameterFürDatenbankumzug => nameof(ParameterFürDatenbankumzug);
        public static string PersönlicheEinstellungenSolutionManager => nameof(PersönlicheEinstellungenSolutionManager);
        public static string Server => nameof(Server);
        public static string ColumnConfiguration => nameof(ColumnConfiguration);
        public static string Language => nameof(Language);
        public static string LanguageReference => nameof(LanguageReference);
        public static string ÜberwachterDienst => nameof(ÜberwachterDienst);
        public static string VerwaltungVonAnwendungstypen => nameof(VerwaltungVonAnwendungstypen);
        /// <summary>
        /// Returns "AdministrationOfUsers", whereas DatabaseTables returns
        /// "VerwaltungVonBenutzerCore" for the same member. The same split holds for
        /// AdministrationOfPrivileges and AdministrationOfLanguages.
        /// </summary>
        public static string AdministrationOfUsers => nameof(AdministrationOfUsers);
        public static string AdministrationOfPrivileges => nameof(AdministrationOfPrivileges);
        public static string VerwaltungVonDatenmigrationsaufgaben => nameof(VerwaltungVonDatenmigrationsaufgaben);
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen => nameof(VerwaltungVonDatenmigrationsaufgabenausführungen);
        public static string VerwaltungVonKunden => nameof(VerwaltungVonKunden);
        public static string VerwaltungVonLösungen => nameof(VerwaltungVonLösungen);
        public static string VerwaltungVonOrganisationen => nameof(VerwaltungVonOrganisationen);
        public static string VerwaltungVonServer => nameof(VerwaltungVonServer);
        public static string VerwaltungVonSpaltenkonfigurationen => nameof(VerwaltungVonSpaltenkonfigurationen);
        /// <summary>
        /// Returns "AdministrationOfLanguages"; the matching table string in DatabaseTables is
        /// "VerwaltungVonSprachenCore".
        /// </summary>
        public static string AdministrationOfLanguages => nameof(AdministrationOfLanguages);
    }
}
