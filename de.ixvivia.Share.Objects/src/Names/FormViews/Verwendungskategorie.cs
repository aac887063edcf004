/*
 * Holds the Verwendungskategorie form view name. The underscore avoids a clash with the class
 * name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Verwendungskategorie
  {

    public static string Verwendungskategorie_ => "Verwendungskategorie";


  }

}
