/*
 * Maps one language row from CSV with a display name, an ISO code and an optional code suffix.
 * LanguageReference and LanguageConfiguration refer to languages by Guid.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Language {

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

    public string? Name { get; set; }

    [Name("ISO-Code")]
    public string? IsoCode { get; set; }

    [Name("ISO-Code-Suffix")]
    public string? IsoCodeSuffix { get; set; }
  }
}
