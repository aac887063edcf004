/*
 * Holds the Kommunikationsanhang form view name. The underscore avoids a clash with the class
 * name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Kommunikationsanhang
  {

    public static string Kommunikationsanhang_ => "Kommunikationsanhang";


  }

}
