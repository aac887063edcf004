/*
 * Holds the inputs for restoring from a backup: a source database name key, the candidate and
 * chosen file names, the candidate and chosen target database names, and the access data key. The
 * candidate lists and the choices are plain strings.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class ParameterFürVonSicherungWiederherstellen {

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

    public Guid? Datenbankname { get; set; }

    [Name("Mögliche Dateinamen")]
    public IList<string>? MöglicheDateinamen { get; set; }

    public string? Dateiname { get; set; }

    [Name("Mögliche Zieldatenbanknamen")]
    public IList<string>? MöglicheZieldatenbanknamen { get; set; }

    public string? Zieldatenbankname { get; set; }

    public Guid? Zugangsdaten { get; set; }
  }
}
