/*
 * Supplies one form view's text as a static string.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonServer
{

    /// <summary>
    /// The underscore avoids C#'s ban on a member named like its class.
    /// </summary>
    public static string VerwaltungVonServer_ => "Verwaltung von Server";

}
