/*
 * Collects the attribute keys of Kommunikation as static string properties that return their own
 * names. With 29 keys it is the largest attribute class here. A blank line splits the keys into
 * two groups, but every member is the same kind of literal and nothing is computed.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Kommunikation
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Zeitpunkt => "Zeitpunkt";
    public static string Kanal => "Kanal";
    public static string Betreff => "Betreff";
    /// <summary>
    /// Betreff, BetreffOhnePräfix and UrsprünglicherBetreff are three distinct keys, and only the
    /// exact spelling, including ä and ü, selects each one.
    /// </summary>
    public static string BetreffOhnePräfix => "BetreffOhnePräfix";
    public static string UrsprünglicherBetreff => "UrsprünglicherBetreff";
    public static string TicketnummerAusBetreff => "TicketnummerAusBetreff";
    public static string Ersteller => "Ersteller";
    public static string Kommunikationspartner => "Kommunikationspartner";
    public static string Beobachter => "Beobachter";
    public static string Inhalt => "Inhalt";
    public static string Anhänge => "Anhänge";
    public static string EMailPostfach => "EMailPostfach";
    /// <summary>
    /// MessageId and NachrichtenId are separate keys with different text, so one cannot stand in
    /// for the other in a lookup.
    /// </summary>
    public static string MessageId => "MessageId";
    public static string NachrichtenId => "NachrichtenId";
    public static string Textinhalt => "Textinhalt";

    public static string ErstellerAnzeige => "ErstellerAnzeige";
    public static string KommunikationspartnerAnzeige => "KommunikationspartnerAnzeige";
    public static string BeobachterAnzeige => "BeobachterAnzeige";
    /// <summary>
    /// BackColor and ForeColor use English names among German ones, and the key text is exactly as
    /// written.
    /// </summary>
    public static string BackColor => "BackColor";
    public static string ForeColor => "ForeColor";
    public static string Ausgeblendet => "Ausgeblendet";
    public static string Richtung => "Richtung";
    public static string SelektierterKommunikationspartner => "SelektierterKommunikationspartner";
    public static string SelektierterKommunikationsanhang => "SelektierterKommunikationsanhang";
  }
}
