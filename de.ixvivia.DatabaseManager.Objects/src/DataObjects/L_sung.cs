/*
 * Maps one solution row from CSV, scoped to its allowed organisations and a chosen organisation
 * through Guid keys. Its headers are German, unlike the English created and updated headers that
 * some other types in this namespace use.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Lösung {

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

    public string? Name { get; set; }

    public string? Namensraum { get; set; }

    [Name("Vollständiger Name")]
    public string? VollständigerName { get; set; }
  }
}
