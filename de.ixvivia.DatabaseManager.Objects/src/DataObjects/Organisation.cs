/*
 * Maps one organisation row from CSV with its short form, name, homepage, domain and display text.
 * Other types refer to it through their Organisation and allowed-organisation Guid keys.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Organisation {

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

    public string? Kurzform { get; set; }

    public string? Name { get; set; }

    public string? Homepage { get; set; }

    public string? Domäne { get; set; }

    public string? Anzeige { get; set; }
  }
}
