/*
 * Holds the Land form view name. The underscore avoids a clash with the class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Land
  {

    public static string Land_ => "Land";


  }

}
