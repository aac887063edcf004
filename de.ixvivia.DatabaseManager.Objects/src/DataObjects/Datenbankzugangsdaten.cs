/*
 * Holds one set of database connection data read from CSV: server and instance name, security
 * mode, user name, password and database name. Optional Guid keys tie it to the database, backup
 * or restore parameter row that uses it.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Datenbankzugangsdaten {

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

    public Guid? Datenbank { get; set; }

    [Name("Datenbanksicherung Owner")]
    public Guid? DatenbanksicherungOwner { get; set; }

    /// <summary>
    /// The Quelle and Ziel keys both point to ParameterFürDatenbanksicherungErstellen rows, which
    /// keeps the source connection apart from the target connection.
    /// </summary>
    [Name("Parameter für Datenbanksicherung erstellen Quelle")]
    public Guid? ParameterFürDatenbanksicherungErstellenQuelle { get; set; }

    [Name("Parameter für Datenbanksicherung erstellen Ziel")]
    public Guid? ParameterFürDatenbanksicherungErstellenZiel { get; set; }

    [Name("Parameter für Von Sicherung wiederherstellen")]
    public Guid? ParameterFürVonSicherungWiederherstellen { get; set; }

    public string? Servername { get; set; }

    public string? Instanzname { get; set; }

    [Name("Integrierte Sicherheit")]
    public bool? IntegrierteSicherheit { get; set; }

    [Name("Authentifizierung erforderlich")]
    public bool? AuthentifizierungErforderlich { get; set; }

    public string? Benutzername { get; set; }

    public string? Passwort { get; set; }

    public string? Datenbankname { get; set; }

    public string? Anzeige { get; set; }
  }
}
