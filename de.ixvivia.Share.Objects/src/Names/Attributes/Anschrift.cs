/*
 * Lists the attribute keys of Anschrift as static string properties whose values spell the
 * property names exactly. A key changes only when its literal is edited, not when the property is
 * renamed.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class Anschrift
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string Organisation => "Organisation";
    public static string Adresse => "Adresse";
    /// <summary>
    /// The key keeps the ß, so an ordinal comparison against "Strasse" would not match it.
    /// </summary>
    public static string Straße => "Straße";
    public static string Hausnummer => "Hausnummer";
    public static string StraßeUndHausnummer => "StraßeUndHausnummer";
    public static string Postleitzahl => "Postleitzahl";
    public static string Ort => "Ort";
    public static string Land => "Land";
    public static string MehrzeiligerText => "MehrzeiligerText";
    public static string EinzeiligerText => "EinzeiligerText";
    public static string Kunde => "Kunde";

  }
}
