/*
 * Holds one form view name that pairs the German title with an English one after " => ", and it
 * has no underscore member.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonSpaltenkonfigurationen
  {


    public static string VerwaltungVonSpaltenkonfigurationenAdministrationOfColumnConfiguration => "Verwaltung von Spaltenkonfigurationen => administration of column configuration";

  }

}
