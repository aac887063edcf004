/*
 * Holds the Adresse form view name. The trailing underscore is needed because C# forbids a member
 * named like its class.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Adresse
  {

    public static string Adresse_ => "Adresse";


  }

}
