/*
 * Holds one Privilege form view name, "Berechtigung (Core)", followed by " => Berechtigung".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Privilege
  {


    public static string BerechtigungCoreBerechtigung => "Berechtigung (Core) => Berechtigung";

  }

}
