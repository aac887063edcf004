/*
 * Lists entity names as static string properties whose literals match their property names. It
 * holds the same 38 names with the same values as DatabaseTables but has no UserSpecific grouping,
 * so the user-specific subset is only reachable through DatabaseTables.
 */
namespace de.ixvivia.Share.Objects.Names
{

  public static class Entities
  {
    /// <summary>
    /// Each value here equals the DatabaseTables value of the same name, so the two can be compared
    /// as strings, and changing one without the other would make them differ.
    /// </summary>
    public static string Adresse => "Adresse";
    public static string Ansprechperson => "Ansprechperson";
    public static string Anschrift => "Anschrift";
    /// <summary>
    /// User, UserPrivilege and Privilege use English names, unlike most entries, and their text
    /// must match exactly.
    /// </summary>
    public static string User => "User";
    public static string UserPrivilege => "UserPrivilege";
    public static string Privilege => "Privilege";
    public static string DataMigrationTask => "DataMigrationTask";
    public static string DataMigrationTaskExecution => "DataMigrationTaskExecution";
    public static string EMailAdresse => "EMailAdresse";
    public static string EMailPostfach => "EMailPostfach";
    public static string Kommunikation => "Kommunikation";
    public static string Kommunikationsanhang => "Kommunikationsanhang";
    public static string Kommunikationskanal => "Kommunikationskanal";
    public static string Kommunikationspartner => "Kommunikationspartner";
    /// <summary>
    /// Kommunikationsverlauf is a plain entity name here, while in DatabaseTables the same name is
    /// part of UserSpecific.
    /// </summary>
    public static string Kommunikationsverlauf => "Kommunikationsverlauf";
    public static string KonfigurationShare => "KonfigurationShare";
    public static string LanguageConfiguration => "LanguageConfiguration";
    public static string Kunde => "Kunde";
    public static string Land => "Land";
    public static string Organisation => "Organisation";
    public static string ParameterFürKommunkationenAufräumen => "ParameterFürKommunkationenAufräumen";
    public static string Language => "Language";
    public static string LanguageReference => "LanguageReference";
    public static string Telefonnummer => "Telefonnummer";
    public static string Verwendungskategorie => "Verwendungskategorie";
    public static string ColumnConfiguration => "ColumnConfiguration";
    /// <summary>
    /// The twelve VerwaltungVon names follow in the same order as in DatabaseTables, where all
    /// twelve are also in UserSpecific.
    /// </summary>
    public static string VerwaltungVonSpaltenkonfigurationen => "VerwaltungVonSpaltenkonfigurationen";
    public static string VerwaltungVonAnsprechpersonen => "VerwaltungVonAnsprechpersonen";
    public static string VerwaltungVonBenutzerCore => "VerwaltungVonBenutzerCore";
    public static string VerwaltungVonBerechtigungenCore => "VerwaltungVonBerechtigungenCore";
    public static string VerwaltungVonDatenmigrationsaufgaben => "VerwaltungVonDatenmigrationsaufgaben";
    public static string VerwaltungVonDatenmigrationsaufgabenausführungen => "VerwaltungVonDatenmigrationsaufgabenausführungen";
    public static string VerwaltungVonEMailPostfächer => "VerwaltungVonEMailPostfächer";
    public static string VerwaltungVonKommunikationen => "VerwaltungVonKommunikationen";
    public static string VerwaltungVonKommunikationskanäle => "VerwaltungVonKommunikationskanäle";
    public static string VerwaltungVonOrganisationen => "VerwaltungVonOrganisationen";
    public static string VerwaltungVonSprachenCore => "VerwaltungVonSprachenCore";
    public static string VerwaltungVonVerwendungskategorien => "VerwaltungVonVerwendungskategorien";
  }

}
