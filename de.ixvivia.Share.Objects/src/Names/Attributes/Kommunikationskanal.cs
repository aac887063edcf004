/*
 * Lists only the five shared keys plus Bezeichnung for Kommunikationskanal, each returning its own
 * name as a string literal.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Kommunikationskanal
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Bezeichnung => "Bezeichnung";
  }
}
