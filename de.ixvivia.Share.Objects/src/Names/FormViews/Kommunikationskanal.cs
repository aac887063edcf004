/*
 * Holds the Kommunikationskanal form view name. The underscore avoids a clash with the class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Kommunikationskanal
  {

    public static string Kommunikationskanal_ => "Kommunikationskanal";


  }

}
