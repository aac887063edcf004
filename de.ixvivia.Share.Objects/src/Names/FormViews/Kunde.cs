/*
 * Holds the Kunde form view name. The underscore avoids a clash with the class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Kunde
  {

    public static string Kunde_ => "Kunde";


  }

}
