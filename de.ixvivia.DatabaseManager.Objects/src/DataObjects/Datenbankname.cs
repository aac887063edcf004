/*
 * Records one database name found on an instance. It points back to its Datenbankinstanz row by
 * Guid and lists the Guid keys of its backup definitions.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Datenbankname {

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

    public Guid? Datenbankinstanz { get; set; }

    public string? Name { get; set; }

    public IList<Guid>? Datenbanksicherungen { get; set; }
  }
}
