/*
 * Holds the attribute keys of Ansprechperson as static read-only string properties, each returning
 * a literal identical to its own name. Nothing is stored or computed, so the keys cannot change at
 * runtime. The keys are plain strings, so an ordinal (exact, case-sensitive) comparison matches
 * only the same case and umlauts.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Ansprechperson
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Organisation => "Organisation";
    public static string Anzeige => "Anzeige";
    public static string Vorname => "Vorname";
    public static string Nachname => "Nachname";
    public static string Bezeichnung => "Bezeichnung";
    public static string Funktion => "Funktion";
    public static string EMailAdresse => "EMailAdresse";
    public static string Bemerkung => "Bemerkung";
    /// <summary>
    /// The ä is part of the key, so under an ordinal comparison "Domaene" is a different string.
    /// </summary>
    public static string Domäne => "Domäne";
    public static string EMailsBeiEmpfangAusblenden => "EMailsBeiEmpfangAusblenden";
    public static string Telefonnummern => "Telefonnummern";
    public static string TelefonnummerAnzeige => "TelefonnummerAnzeige";
    public static string MobiltelefonnummerAnzeige => "MobiltelefonnummerAnzeige";
    public static string Titel => "Titel";
    public static string Adressen => "Adressen";
    public static string EMailAdressen => "EMailAdressen";
    /// <summary>
    /// These three Selektierte keys come after the plural keys Adressen, EMailAdressen and
    /// Telefonnummern and are separate keys from them.
    /// </summary>
    public static string SelektierteAdresse => "SelektierteAdresse";
    public static string SelektierteEMailAdresse => "SelektierteEMailAdresse";
    public static string SelektierteTelefonnummer => "SelektierteTelefonnummer";

  }
}
