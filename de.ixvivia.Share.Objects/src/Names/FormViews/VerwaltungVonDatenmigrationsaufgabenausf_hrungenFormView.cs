/*
 * Holds this form view's spaced display name, including ü. The underscore avoids a clash with the
 * class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonDatenmigrationsaufgabenausführungen
  {

    public static string VerwaltungVonDatenmigrationsaufgabenausführungen_ => "Verwaltung von Datenmigrationsaufgabenausführungen";


  }

}
