/*
 * Describes one server row from CSV: its organisation scope as Guid keys, host name, DNS name,
 * IPv4 address as text, an internal label and a display string.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Server {

    [Name("ID")]
    public int? Id { get; set; }

    [Name("LOID")]
    public Guid? Loid { get; set; }

    [Name("Erstellt am")]
    public DateTime? CreatedOn { get; set; }

    [Name("Aktualisiert am")]
    public DateTime? UpdatedOn { get; set; }

    [Name("Sortierschlüssel")]
    public int? SortKey { get; set; }

    [Name("Erlaubte Orgniasationen")]
    public IList<Guid>? ErlaubteOrgniasationen { get; set; }

    public Guid? Organisation { get; set; }

    public string? Hostname { get; set; }

    [Name("DNS-Name")]
    public string? DnsName { get; set; }

    /// <summary>
    /// The IPv4 address stays a string, so CsvHelper reads it without checking it as an address.
    /// </summary>
    [Name("IPv4-Adresse")]
    public string? Ipv4Adresse { get; set; }

    [Name("Interne Bezeichnung")]
    public string? InterneBezeichnung { get; set; }

    public string? Anzeige { get; set; }
  }
}
