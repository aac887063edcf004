/*
 * Holds the EMailPostfach form view name, whose text is hyphenated: E-Mail-Postfach.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class EMailPostfach
  {

    public static string EMailPostfach_ => "E-Mail-Postfach";


  }

}
