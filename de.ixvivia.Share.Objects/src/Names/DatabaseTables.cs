/*
 * Maps each table name to a string property whose literal equals the property name, and groups
 * some of these names in UserSpecific. Every property is expression-bodied, so each read evaluates
 * anew: the string properties return the same literal, while UserSpecific builds a new list on
 * each access from the current property values. Because the list refers to the properties rather
 * than repeating their text, changing a table name here also changes its entry in UserSpecific.
 */
namespace de.ixvivia.Share.Objects.Names
{

  public static class DatabaseTables
  {
    public static string Adresse => "Adresse";
    public static string Ansprechperson => "Ansprechperson";
    public static string Anschrift => "Anschrift";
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
    public static string Kommunikationsverlauf => "Kommunikationsverlauf";
    public static string KonfigurationShare => "KonfigurationShare";
    public static string LanguageConfiguration => "LanguageConfiguration";
    public static string Kunde => "Kunde";
    public static string Land => "Land";
    public static string Organisation => "Organisation";
    /// <summary>
    /// The same literal appears in Entities, while the form view class of this name uses a spaced
    /// display text instead.
    /// </summary>
    public static string ParameterFürKommunkationenAufräumen => "ParameterFürKommunkationenAufräumen";
    public static string Language => "Language";
    public static string LanguageReference => "LanguageReference";
    public static string Telefonnummer => "Telefonnummer";
    public static string Verwendungskategorie => "Verwendungskategorie";
    public static string ColumnConfiguration => "ColumnConfiguration";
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
    /// <summary>
    /// Returns 16 names: User, UserPrivilege, Kommunikationsverlauf, ColumnConfiguration and all 12
    /// VerwaltungVon tables. A new list is built on every read, so repeated queries pay for a new
    /// list each time. Through IReadOnlyList the list offers no Add or Remove. A newly added table
    /// is left out until it is listed here.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<string> UserSpecific => [User,UserPrivilege,Kommunikationsverlauf,ColumnConfiguration,VerwaltungVonSpaltenkonfigurationen,VerwaltungVonAnsprechpersonen,VerwaltungVonBenutzerCore,VerwaltungVonBerechtigungenCore,VerwaltungVonDatenmigrationsaufgaben,VerwaltungVonDatenmigrationsaufgabenausführungen,VerwaltungVonEMailPostfächer,VerwaltungVonKommunikationen,VerwaltungVonKommunikationskanäle,VerwaltungVonOrganisationen,VerwaltungVonSprachenCore,VerwaltungVonVerwendungskategorien];
  }

}
