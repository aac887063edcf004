/*
 * Holds the Anschrift form view name. The underscore avoids clashing with the enclosing class
 * name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Anschrift
  {

    public static string Anschrift_ => "Anschrift";


  }

}
