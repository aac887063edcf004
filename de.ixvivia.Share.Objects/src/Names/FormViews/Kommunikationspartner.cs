/*
 * Names two Kommunikationspartner form views with " => " texts. Unlike most view classes, this one
 * has no member carrying the plain class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Kommunikationspartner
  {

    public static string KommunikationspartnerKommunikationspartner1 => "Kommunikationspartner => Kommunikationspartner1";
    public static string KommunikationspartnerKommunikationspartnerEingebettet => "Kommunikationspartner => Kommunikationspartner eingebettet";

  }

}
