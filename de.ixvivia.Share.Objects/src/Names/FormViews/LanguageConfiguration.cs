/*
 * Holds one LanguageConfiguration form view name, a German title followed by an English part after
 * " => ".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class LanguageConfiguration
  {


    public static string KonfigurationSprachenCoreLanguageConfiguration => "Konfiguration Sprachen (Core) => language configuration";

  }

}
