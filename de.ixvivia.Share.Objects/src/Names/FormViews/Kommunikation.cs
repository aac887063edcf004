/*
 * Names two Kommunikation form views. The read-only one uses a text separated by " => ".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Kommunikation
  {

    public static string Kommunikation_ => "Kommunikation";

    public static string KommunikationKommunikationReadOnly => "Kommunikation => Kommunikation read-only";

  }

}
