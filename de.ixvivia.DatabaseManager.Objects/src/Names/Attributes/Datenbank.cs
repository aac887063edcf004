/*
 * Supplies string keys whose literals equal their identifiers, umlauts included, so callers must
 * match characters such as the ö exactly.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Datenbank
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string ErlaubteOrgniasationen => "ErlaubteOrgniasationen";

    /// <summary>
    /// Organisation and Lösung also name classes in this namespace. Inside this class, those simple
    /// names resolve to these properties.
    /// </summary>
    public static string Organisation => "Organisation";

    public static string Lösung => "Lösung";

    public static string MöglicheVerwendungszwecke => "MöglicheVerwendungszwecke";

    public static string Verwendungszweck => "Verwendungszweck";

    public static string Zugangsdaten => "Zugangsdaten";

}
