/*
 * Holds one form view name that repeats "Verwaltung von Benutzer" on both sides of " => ".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonBenutzerCore
  {


    public static string VerwaltungVonBenutzerCoreVerwaltungVonBenutzer => "Verwaltung von Benutzer (Core) => Verwaltung von Benutzer";

  }

}
