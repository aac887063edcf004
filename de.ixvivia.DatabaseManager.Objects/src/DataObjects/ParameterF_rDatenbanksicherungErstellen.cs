/*
 * Holds the inputs for creating a database backup as read from CSV. These cover the source
 * database name, whether date and time are appended to the file name, whether one or all databases
 * are included, and where a copy is imported and under which target name. The source and target
 * connections are separate Guid keys.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class ParameterFürDatenbanksicherungErstellen {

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

    [Name("Datenbankname Quelle")]
    public Guid? DatenbanknameQuelle { get; set; }

    [Name("Datum anhängen")]
    public bool? DatumAnhängen { get; set; }

    [Name("Uhrzeit anhängen")]
    public bool? UhrzeitAnhängen { get; set; }

    public string? Dateiname { get; set; }

    [Name("Nur selektierte Datenbank")]
    public bool? NurSelektierteDatenbank { get; set; }

    [Name("Alle Datenbanken")]
    public bool? AlleDatenbanken { get; set; }

    [Name("Importieren in")]
    public Guid? ImportierenIn { get; set; }

    /// <summary>
    /// The candidate target names and the chosen DatenbanknameZiel are plain strings, not Guid keys
    /// of Datenbankname rows.
    /// </summary>
    [Name("Mögliche Datenbanknamen Ziel")]
    public IList<string>? MöglicheDatenbanknamenZiel { get; set; }

    [Name("Datenbankname Ziel")]
    public string? DatenbanknameZiel { get; set; }

    [Name("Zugangsdaten Quelle")]
    public Guid? ZugangsdatenQuelle { get; set; }

    [Name("Zugangsdaten Ziel")]
    public Guid? ZugangsdatenZiel { get; set; }
  }
}
