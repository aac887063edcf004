/*
 * Holds the Kommunikationsverlauf form view name. The underscore avoids a clash with the class
 * name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Kommunikationsverlauf
  {

    public static string Kommunikationsverlauf_ => "Kommunikationsverlauf";


  }

}
