/*
 * Holds the Telefonnummer form view name. The underscore avoids a clash with the class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Telefonnummer
  {

    public static string Telefonnummer_ => "Telefonnummer";


  }

}
