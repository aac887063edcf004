/*
 * Provides the attribute keys of Kommunikationsanhang, each a literal identical to its property
 * name. Inside this class, the key Kommunikation hides the sibling class of that name.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Kommunikationsanhang
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Kommunikation => "Kommunikation";
    public static string Bezeichnung => "Bezeichnung";
    public static string Dokument => "Dokument";

  }
}
