/*
 * Supplies one fixed name; C# bars a member named like its class, hence the underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class Datenbankname
{
    public static string Datenbankname_ { get; } = "Datenbankname";
}
