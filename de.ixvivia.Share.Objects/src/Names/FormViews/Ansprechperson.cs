/*
 * Names the Ansprechperson form views: the main one, plus three whose text joins the entity and a
 * section with " => ".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Ansprechperson
  {

    public static string Ansprechperson_ => "Ansprechperson";

    public static string AnsprechpersonNamen => "Ansprechperson => Namen";
    public static string AnsprechpersonKopfdaten => "Ansprechperson => Kopfdaten";
    public static string AnsprechpersonKommunikationskanäle => "Ansprechperson => Kommunikationskanäle";

  }

}
