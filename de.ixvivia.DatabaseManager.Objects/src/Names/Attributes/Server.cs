/*
 * Supplies string keys as literals equal to their identifiers.
 */
namespace de.ixvivia.DatabaseManager.Objects.Names.Attributes;

public static class Server
{

    public static string Id => "Id";

    public static string Loid => "Loid";

    public static string CreatedOn => "CreatedOn";

    public static string UpdatedOn => "UpdatedOn";

    public static string SortKey => "SortKey";

    public static string ErlaubteOrgniasationen => "ErlaubteOrgniasationen";

    public static string Organisation => "Organisation";

    /// <summary>
    /// Hostname, DnsName and Ipv4Adresse are distinct keys. This class stores no values; it only
    /// supplies their text.
    /// </summary>
    public static string Hostname => "Hostname";

    public static string DnsName => "DnsName";

    public static string Ipv4Adresse => "Ipv4Adresse";

    public static string InterneBezeichnung => "InterneBezeichnung";

    public static string Anzeige => "Anzeige";

}
