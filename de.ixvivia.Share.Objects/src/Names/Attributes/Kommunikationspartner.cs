/*
 * Gives the attribute keys of Kommunikationspartner as string properties equal to their names.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Kommunikationspartner
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Gesprächspartner => "Gesprächspartner";
    public static string Beobachter => "Beobachter";
    public static string Ersteller => "Ersteller";
    public static string Organisation => "Organisation";
    /// <summary>
    /// MöglicheAnsprechpersonen and Ansprechperson are separate keys. Inside this class,
    /// Ansprechperson and EMailAdresse also hide the sibling classes of those names.
    /// </summary>
    public static string MöglicheAnsprechpersonen => "MöglicheAnsprechpersonen";
    public static string Ansprechperson => "Ansprechperson";
    public static string EMailAdresse => "EMailAdresse";

  }
}
