/*
 * Supplies one form view's text as a static string.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class Zeitdauer
{

    /// <summary>
    /// The underscore is needed for the name, but the returned text omits it.
    /// </summary>
    public static string Zeitdauer_ => "Zeitdauer";

}
