/*
 * Exposes the attribute keys of EMailAdresse as string properties whose literals match their
 * names.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class EMailAdresse
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    /// <summary>
    /// Inside this class, Ansprechperson and Adresse resolve to these properties and hide the
    /// sibling classes of those names unless fully qualified.
    /// </summary>
    public static string Ansprechperson => "Ansprechperson";
    public static string Adresse => "Adresse";
    public static string Kategorie => "Kategorie";
    public static string BeiEmpfangAusblenden => "BeiEmpfangAusblenden";
    public static string Bemerkung => "Bemerkung";

  }
}
