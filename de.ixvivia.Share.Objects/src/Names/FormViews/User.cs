/*
 * Holds one User form view name, "Benutzer (Core)", followed by " => Benutzer".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class User
  {


    public static string BenutzerCoreBenutzer => "Benutzer (Core) => Benutzer";

  }

}
