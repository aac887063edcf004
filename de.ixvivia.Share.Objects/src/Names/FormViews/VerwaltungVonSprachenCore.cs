/*
 * Holds this form view's display name, which contains spaces and "(Core)".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonSprachenCore
  {

    public static string VerwaltungVonSprachenCore_ => "Verwaltung von Sprachen (Core)";


  }

}
