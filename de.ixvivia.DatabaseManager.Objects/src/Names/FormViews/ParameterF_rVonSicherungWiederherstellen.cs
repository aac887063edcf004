/*
 * Supplies one name with spaces; C# bars a member named like its class, hence the underscore.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class ParameterFürVonSicherungWiederherstellen
{
    public static string ParameterFürVonSicherungWiederherstellen_             { get; } = "Parameter für Von Sicherung wiederherstellen";
}
