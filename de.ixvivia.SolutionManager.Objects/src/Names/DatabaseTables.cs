/*
 * Gives each member a table name string. Most properties return nameof of themselves, which the
 * compiler turns into the property's own identifier, so the value equals the name. Three
 * properties instead return a hardcoded literal that differs from their name. The member list
 * matches Entities one for one, so the two classes yield the same string for every member except
 * those three.
 */
namespace de.ixvivia.SolutionManager.Objects.Names
{
    public static class DatabaseTables
    {
        /// <summary>
        /// nameof resolves to this property itself, so the value is "Anwendungsbereitstellung".
        /// Renaming the property renames the table string as well.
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
        /// This value is hardcoded rather than produced by nameof.
        /// DatabaseTables.AdministrationOfUsers yields "VerwaltungVonBenutzerCore", while
        /// Entities.AdministrationOfUsers yields "AdministrationOfUsers", so the two must not be
        /// used interchangeably.
        /// </summary>
        public static string AdministrationOfUsers => "VerwaltungVonBenutzerCore";
        /// <summary>
        /// Same pattern as above: the returned table string is "VerwaltungVonBerechtigungenCore",
        /// not the property name.
        /// </summary>
        public static string AdministrationOfPrivileges => "VerwaltungVonBerechtigungenCore";
        public static string VerwaltungVonDatenmigrationsaufgaben => nameof(VerwaltungVonDatenmigrationsaufgaben);
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen => nameof(VerwaltungVonDatenmigrationsaufgabenausführungen);
        public static string VerwaltungVonKunden => nameof(VerwaltungVonKunden);
        public static string VerwaltungVonLösungen => nameof(VerwaltungVonLösungen);
        public static string VerwaltungVonOrganisationen => nameof(VerwaltungVonOrganisationen);
        public static string VerwaltungVonServer => nameof(VerwaltungVonServer);
        public static string VerwaltungVonSpaltenkonfigurationen => nameof(VerwaltungVonSpaltenkonfigurationen);
        /// <summary>
        /// Returns the literal "VerwaltungVonSprachenCore". Renaming this property leaves the
        /// returned string unchanged, unlike the nameof members above.
        /// </summary>
        public static string AdministrationOfLanguages => "VerwaltungVonSprachenCore";
    }
}
