/*
 * Supplies string keys, each literal equal to its identifier, so a caller may use either this
 * property or nameof to get the same text.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class VerwaltungVonBenutzerCore
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string Suchbegriff => "Suchbegriff";

    public static string Anzeige => "Anzeige";

    public static string Benutzer => "Benutzer";

}
