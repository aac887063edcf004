/*
 * Holds the table names that the administration classes splice into SQL text, one read-only static
 * string per table, each value spelled exactly like its property. The values go into queries
 * unquoted, so each must stay a valid identifier for the database as written, including the
 * umlauts some of them carry. These are property initializers rather than const fields, so they
 * cannot serve where C# needs a compile-time constant, such as a case label or an attribute
 * argument.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names;

public static class DatabaseTables
{
    public static string AdministrationOfLanguages                    { get; } = "AdministrationOfLanguages";
    public static string ColumnConfiguration                          { get; } = "ColumnConfiguration";
    /// <summary>
    /// Inner-joined on its organisation column in VerwaltungVonDatenbanken, so that class lists
    /// only organisations that own at least one row of this table.
    /// </summary>
    public static string Datenbank                                    { get; } = "Datenbank";
    /// <summary>
    /// Read twice by VerwaltungVonDatenbankinstanzen: joined as di to find organisations that have
    /// instances, and used as x, the main table of the instance list.
    /// </summary>
    public static string Datenbankinstanz                             { get; } = "Datenbankinstanz";
    public static string Datenbankname                                { get; } = "Datenbankname";
    public static string Datenbanksicherung                           { get; } = "Datenbanksicherung";
    public static string Datenbankzugangsdaten                        { get; } = "Datenbankzugangsdaten";
    public static string DataMigrationTask                            { get; } = "DataMigrationTask";
    public static string DataMigrationTaskExecution                   { get; } = "DataMigrationTaskExecution";
    public static string Language                                     { get; } = "Language";
    public static string LanguageConfiguration                        { get; } = "LanguageConfiguration";
    public static string LanguageReference                            { get; } = "LanguageReference";
    public static string Lösung                                       { get; } = "Lösung";
    /// <summary>
    /// Used as the FROM table, aliased x, in three organisation queries, and left-joined as o in
    /// the instance list.
    /// </summary>
    public static string Organisation                                 { get; } = "Organisation";
    public static string ParameterFürDatenbanksicherungErstellen      { get; } = "ParameterFürDatenbanksicherungErstellen";
    public static string ParameterFürVonSicherungWiederherstellen     { get; } = "ParameterFürVonSicherungWiederherstellen";
    public static string Server                                       { get; } = "Server";
    public static string Zeitdauer                                    { get; } = "Zeitdauer";
    public static string User                                         { get; } = "User";
    public static string UserPrivilege                                { get; } = "UserPrivilege";
    public static string Privilege                                    { get; } = "Privilege";
    public static string VerwaltungVonBenutzerCore                    { get; } = "VerwaltungVonBenutzerCore";
    public static string VerwaltungVonBerechtigungenCore              { get; } = "VerwaltungVonBerechtigungenCore";
    public static string VerwaltungVonDatenbanken                     { get; } = "VerwaltungVonDatenbanken";
    public static string VerwaltungVonDatenbankinstanzen              { get; } = "VerwaltungVonDatenbankinstanzen";
    public static string VerwaltungVonDatenmigrationsaufgaben         { get; } = "VerwaltungVonDatenmigrationsaufgaben";
    public static string VerwaltungVonDatenmigrationsaufgabenausführungen { get; } = "VerwaltungVonDatenmigrationsaufgabenausführungen";
    public static string VerwaltungVonOrganisationen                  { get; } = "VerwaltungVonOrganisationen";
    public static string VerwaltungVonServer                          { get; } = "VerwaltungVonServer";
    public static string VerwaltungVonSpaltenkonfigurationen          { get; } = "VerwaltungVonSpaltenkonfigurationen";
}
