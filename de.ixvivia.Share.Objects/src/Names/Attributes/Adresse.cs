/*
 * Maps each attribute of Adresse to a string key equal to its own property name. Inside this
 * class, Ansprechperson and Anschrift resolve to these properties rather than to the sibling
 * classes.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Adresse
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Ansprechperson => "Ansprechperson";
    public static string Anschrift => "Anschrift";
    public static string Kategorie => "Kategorie";
    public static string Bemerkung => "Bemerkung";
    public static string Anzeige => "Anzeige";

  }
}
