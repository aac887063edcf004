/*
 * Holds one database row read from CSV, with its organisation, solution and access data stored as
 * Guid keys of other rows. CsvHelper matches properties that have no Name attribute by the
 * property name itself.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Datenbank {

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

    public Guid? Lösung { get; set; }

    [Name("Mögliche Verwendungszwecke")]
    public IList<string>? MöglicheVerwendungszwecke { get; set; }

    public string? Verwendungszweck { get; set; }

    public Guid? Zugangsdaten { get; set; }
  }
}
