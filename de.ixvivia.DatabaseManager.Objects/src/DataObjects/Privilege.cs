/*
 * Maps one privilege row from CSV onto the Charis Privilege type. It adds German-headed columns
 * for the standard keys, the timestamps and the label read from Bezeichnung.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Privilege : de.ixvivia.Charis.Objects.DataObjects.Privilege {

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

    [Name("Bezeichnung")]
    public string? Name { get; set; }
  }
}
