/*
 * Holds this form view's spaced display name, including ä. The underscore avoids a clash with the
 * class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonKommunikationskanäle
  {

    public static string VerwaltungVonKommunikationskanäle_ => "Verwaltung von Kommunikationskanäle";


  }

}
