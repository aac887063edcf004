/*
 * Supplies string keys as literals equal to their identifiers.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class VerwaltungVonDatenbanken
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string Owner => "Owner";

    public static string Suchbegriff => "Suchbegriff";

    public static string ErlaubteOrgniasationen => "ErlaubteOrgniasationen";

    /// <summary>
    /// Organisation and Lösung also name classes in this namespace. Within this class the simple
    /// names bind to these properties instead, so code here must qualify those classes.
    /// </summary>
    public static string Organisation => "Organisation";

    public static string Lösung => "Lösung";

    public static string Anzeige => "Anzeige";

    public static string Datenbanken => "Datenbanken";

    public static string SelektierteDatenbank => "SelektierteDatenbank";

}
