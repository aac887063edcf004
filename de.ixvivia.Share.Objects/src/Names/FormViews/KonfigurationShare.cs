/*
 * Holds the KonfigurationShare form view name, whose text contains a space: "Konfiguration Share".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class KonfigurationShare
  {

    public static string KonfigurationShare_ => "Konfiguration Share";


  }

}
