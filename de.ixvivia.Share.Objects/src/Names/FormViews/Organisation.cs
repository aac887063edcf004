/*
 * Names the main Organisation form view and two " => " views, one for Kopfdaten and one for
 * Ansprechpersonen.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Organisation
  {

    public static string Organisation_ => "Organisation";

    public static string OrganisationKopfdaten => "Organisation => Kopfdaten";
    public static string OrganisationAnsprechpersonen => "Organisation => Ansprechpersonen";

  }

}
