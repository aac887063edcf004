/*
 * Holds this form view's display name, which contains spaces and lower-case words, unlike the
 * class name.
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class ParameterFürKommunkationenAufräumen
  {

    public static string ParameterFürKommunkationenAufräumen_ => "Parameter für Kommunkationen aufräumen";


  }

}
