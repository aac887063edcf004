/*
 * Holds one Language form view name: a German title with "(Core)", then " => language".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class Language
  {


    public static string SpracheCoreLanguage => "Sprache (Core) => language";

  }

}
