/*
 * Holds one form view name that repeats "Verwaltung von Berechtigungen" on both sides of " => ",
 * with "(Core)" only on the left.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class VerwaltungVonBerechtigungenCore
  {


    public static string VerwaltungVonBerechtigungenCoreVerwaltungVonBerechtigungen => "Verwaltung von Berechtigungen (Core) => Verwaltung von Berechtigungen";

  }

}
