/*
 * Defines the attribute keys of Kommunikationsverlauf, each a string literal matching its property
 * name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Kommunikationsverlauf
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Owner => "Owner";
    public static string Betreff => "Betreff";
    public static string Kommunikationen => "Kommunikationen";
    /// <summary>
    /// EingängeAnzeigen and AusgängeAnzeigen contain ä, so a lookup must use that character, while
    /// InterneAnzeigen and AuchAusgeblendeteAnzeigen contain none.
    /// </summary>
    public static string EingängeAnzeigen => "EingängeAnzeigen";
    public static string AusgängeAnzeigen => "AusgängeAnzeigen";
    public static string InterneAnzeigen => "InterneAnzeigen";
    public static string AuchAusgeblendeteAnzeigen => "AuchAusgeblendeteAnzeigen";
    /// <summary>
    /// Anzeige is a different key from the four Anzeigen keys above, and no prefix match links
    /// them.
    /// </summary>
    public static string Anzeige => "Anzeige";
    public static string SelektierteKommunikation => "SelektierteKommunikation";
  }
}
