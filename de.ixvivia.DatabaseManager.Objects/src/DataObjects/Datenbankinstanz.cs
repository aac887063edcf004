/*
 * Describes one database server instance row from CSV: the organisations and servers that may use
 * it, the chosen server, its connection settings and the database names found on it. Other rows
 * are referenced by Guid, and list properties hold several such keys.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class Datenbankinstanz {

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

    /// <summary>
    /// The header text is matched literally, so this spelling must stay exactly as the export
    /// writes it; Datenbank, Lösung and Server use the same header.
    /// </summary>
    [Name("Erlaubte Orgniasationen")]
    public IList<Guid>? ErlaubteOrgniasationen { get; set; }

    public Guid? Organisation { get; set; }

    [Name("Erlaubte Server")]
    public IList<Guid>? ErlaubteServer { get; set; }

    public Guid? Server { get; set; }

    public string? Servername { get; set; }

    public string? Instanzname { get; set; }

    [Name("Integrierte Sicherheit")]
    public bool? IntegrierteSicherheit { get; set; }

    [Name("Authentifizierung erforderlich")]
    public bool? AuthentifizierungErforderlich { get; set; }

    public string? Benutzername { get; set; }

    public string? Passwort { get; set; }

    public string? Anzeige { get; set; }

    [Name("Datenbanknamen Suchbegriff")]
    public string? DatenbanknamenSuchbegriff { get; set; }

    [Name("Datenbanknamen Anzeige")]
    public string? DatenbanknamenAnzeige { get; set; }

    public IList<Guid>? Datenbanknamen { get; set; }

    [Name("Ausgewählter Datenbankname")]
    public Guid? AusgewählterDatenbankname { get; set; }
  }
}
