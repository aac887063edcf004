/*
 * Links one LanguageConfiguration to one Language through two Guid keys, forming a join row for
 * the pairing.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class LanguageReference {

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

    [Name("Konfiguration Sprachen")]
    public Guid? LanguageConfiguration { get; set; }

    [Name("Sprache")]
    public Guid? Language { get; set; }
  }
}
