/*
 * Holds this form view's spaced display name. The underscore avoids a clash with the class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonOrganisationen
  {

    public static string VerwaltungVonOrganisationen_ => "Verwaltung von Organisationen";


  }

}
