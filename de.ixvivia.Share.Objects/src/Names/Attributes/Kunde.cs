/*
 * Names the attribute keys of Kunde as string literals equal to their property names. Inside this
 * class, Anschrift resolves to this string property rather than to the sibling Anschrift class.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Kunde
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Anzeige => "Anzeige";
    public static string Organisation => "Organisation";
    public static string Name => "Name";
    public static string StraßeUndHausnummer => "StraßeUndHausnummer";
    public static string Ort => "Ort";
    public static string Debitor => "Debitor";
    public static string Anschrift => "Anschrift";

  }
}
