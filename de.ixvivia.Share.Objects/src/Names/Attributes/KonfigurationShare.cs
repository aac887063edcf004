/*
 * Holds the attribute keys of KonfigurationShare as string properties whose values repeat their
 * names exactly.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class KonfigurationShare
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string EigeneOrganisation => "EigeneOrganisation";
    public static string KanalFürEMail => "KanalFürEMail";
    /// <summary>
    /// The Präfix keys contain ä while the Suffix keys do not, so a lookup must use each spelling
    /// as written.
    /// </summary>
    public static string TicketnummerPräfix => "TicketnummerPräfix";
    public static string TicketnummerSuffix => "TicketnummerSuffix";
    public static string TicketverweisPräfix => "TicketverweisPräfix";
    public static string TicketverweisSuffix => "TicketverweisSuffix";
    /// <summary>
    /// The key keeps the upper-case CSS and the ü, and an ordinal comparison of it is
    /// case-sensitive.
    /// </summary>
    public static string CSSFürUnformatierteEMails => "CSSFürUnformatierteEMails";
    public static string Standardland => "Standardland";
  }
}
