/*
 * Holds this form view's display name, with a hyphenated E-Mail and an ä.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonEMailPostfächer
  {

    public static string VerwaltungVonEMailPostfächer_ => "Verwaltung von E-Mail-Postfächer";


  }

}
