/*
 * Defines the attribute keys of EMailPostfach as string properties, each returning only its own
 * name as text and never a stored value.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class EMailPostfach
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Bezeichnung => "Bezeichnung";
    public static string Servername => "Servername";
    public static string Portnummer => "Portnummer";
    public static string Benutzername => "Benutzername";
    public static string Passwort => "Passwort";
    /// <summary>
    /// The key contains ü and must be matched character for character.
    /// </summary>
    public static string SslVerschlüsselung => "SslVerschlüsselung";
    public static string HöchsteBereitsAbgefragteId => "HöchsteBereitsAbgefragteId";

    /// <summary>
    /// Anzeige and Aktiv follow a blank line but are plain literals like the keys above.
    /// </summary>
    public static string Anzeige => "Anzeige";
    public static string Aktiv => "Aktiv";
  }
}
