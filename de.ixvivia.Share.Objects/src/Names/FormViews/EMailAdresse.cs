/*
 * Holds the EMailAdresse form view name, whose text is hyphenated: E-Mail-Adresse.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class EMailAdresse
  {

    public static string EMailAdresse_ => "E-Mail-Adresse";


  }

}
