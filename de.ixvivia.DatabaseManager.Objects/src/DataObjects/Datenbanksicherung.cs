/*
 * Defines one backup job row read from CSV: the owning database name, the target server, the
 * access data, the target directory and limits on file count and megabytes there. Links to other
 * rows are Guid keys, and the repeat interval is also a reference rather than a duration.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Datenbanksicherung {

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

    [Name("Owner Datenbankname")]
    public Guid? OwnerDatenbankname { get; set; }

    public bool? Aktiv { get; set; }

    [Name("Auf Server")]
    public Guid? AufServer { get; set; }

    /// <summary>
    /// Nach is read as a TimeSpan, so the CSV field must be in a format that TimeSpan parsing
    /// accepts.
    /// </summary>
    public TimeSpan? Nach { get; set; }

    public Guid? Wiederholungsintervall { get; set; }

    public Guid? Zugangsdaten { get; set; }

    [Name("Letzte automatische Sicherung am")]
    public DateTime? LetzteAutomatischeSicherungAm { get; set; }

    public string? Anzeige { get; set; }

    public string? Zielverzeichnis { get; set; }

    [Name("Maximale Anzahl Dateien im Zielverzeichnis")]
    public int? MaximaleAnzahlDateienImZielverzeichnis { get; set; }

    [Name("Maximale Anzahl Megabytes im Zielverzeichnis")]
    public int? MaximaleAnzahlMegabytesImZielverzeichnis { get; set; }
  }
}
