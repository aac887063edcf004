/*
 * Supplies string keys as literals equal to their identifiers.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class VerwaltungVonServer
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string Suchbegriff => "Suchbegriff";

    public static string ErlaubteOrgniasationen => "ErlaubteOrgniasationen";

    public static string Organisation => "Organisation";

    public static string Anzeige => "Anzeige";

    /// <summary>
    /// Server hides the Server class of this namespace inside this class, so code here that needs
    /// that class must qualify it.
    /// </summary>
    public static string Server => "Server";

}
