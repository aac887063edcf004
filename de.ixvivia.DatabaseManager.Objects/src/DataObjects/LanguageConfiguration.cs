/*
 * Groups the language settings read from CSV: the assigned, allowed and active languages as lists
 * of Guid keys, plus one base language key. Properties are English and headers German, so the Name
 * attributes alone decide the mapping.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class LanguageConfiguration {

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

    [Name("Sprachen")]
    public IList<Guid>? Languages { get; set; }

    [Name("Mögliche Sprachen")]
    public IList<Guid>? AllowedLanguages { get; set; }

    [Name("Basissprache")]
    public Guid? BaseLanguage { get; set; }

    [Name("Aktive Sprachen")]
    public IList<Guid>? ActiveLanguages { get; set; }
  }
}
