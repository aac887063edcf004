/*
 * Maps one row of a data migration task CSV export onto the Charis DataMigrationTask type. Each
 * Name attribute gives the exact header CsvHelper matches, so renaming a property keeps the
 * mapping working, while changing the header text breaks it.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class DataMigrationTask : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask {

    [Name("ID")]
    public int? Id { get; set; }

    [Name("LOID")]
    public Guid? Loid { get; set; }

    [Name("created on")]
    public DateTime? CreatedOn { get; set; }

    [Name("updated on")]
    public DateTime? UpdatedOn { get; set; }

    [Name("sort key")]
    public int? SortKey { get; set; }

    [Name("Bezeichnung")]
    public string? Name { get; set; }

    [Name("Technischer Name")]
    public string? TechnicalName { get; set; }

    [Name("Klassenname")]
    public string? ClassName { get; set; }

    [Name("Beschreibung")]
    public string? Description { get; set; }
  }
}
