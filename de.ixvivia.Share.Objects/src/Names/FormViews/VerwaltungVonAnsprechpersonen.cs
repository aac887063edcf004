/*
 * Holds this form view's display name, which contains spaces, unlike the class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonAnsprechpersonen
  {

    public static string VerwaltungVonAnsprechpersonen_ => "Verwaltung von Ansprechpersonen";


  }

}
