/*
 * Supplies one form view's text as a static string.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.FormViews;

public static class VerwaltungVonOrganisationen
{

    /// <summary>
    /// The underscore is required because C# forbids a member named like its enclosing type.
    /// </summary>
    public static string VerwaltungVonOrganisationen_ => "Verwaltung von Organisationen";

}
