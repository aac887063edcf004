using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Share.Objects.DataObjects;
/// <summary>
/// Each Allowed… list pairs with the single current value after it: AllowedUserNames with UserName,
/// AllowedEntityNames with EntityNameOfTableView, and AllowedTableViewNames with TableViewName. The
/// CSV headers are German for the timestamps and sort key but "owner" for Owner, where the sibling
/// classes use "Besitzer". Keep every header exact, because a renamed header no longer maps.
/// </summary>
public class VerwaltungVonSpaltenkonfigurationen
{
   /// <summary>
   /// Uniquely identifies an object
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("ID")]
   [JsonPropertyName("id")]
   public int? Id { get; set; }
   /// <summary>
   /// Uniquely identifies an object
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("LOID")]
   [JsonPropertyName("loid")]
   public Guid? Loid { get; set; }
   /// <summary>
   /// Instant of creation in UTC
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Erstellt am")]
   [JsonPropertyName("createdOn")]
   public DateTime? CreatedOn { get; set; }
   /// <summary>
   /// Instant of the last change in UTC
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Aktualisiert am")]
   [JsonPropertyName("updatedOn")]
   public DateTime? UpdatedOn { get; set; }
   /// <summary>
   /// Dient zur manuellen Sortierung.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Sortierschlüssel")]
   [JsonPropertyName("sortKey")]
   public int? SortKey { get; set; }
   /// <summary>
   /// Benutzer, der für das Objekt verantwortlich ist
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("owner")]
   [JsonPropertyName("owner")]
   public Guid? Owner { get; set; }
   /// <summary>
   /// Liste der Benutzernamen, die Zugriff erhalten sollen.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("allowed user names")]
   [JsonPropertyName("allowedUserNames")]
   public IList<string> AllowedUserNames { get; set; }
   /// <summary>
   /// Name des aktuellen Benutzers, um zu prüfen, ob er zugriffsberechtigt ist
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("user name")]
   [JsonPropertyName("userName")]
   public string UserName { get; set; }
   /// <summary>
   /// Liste der Namen der Systemobjekttypen, die die Ansicht aufrufen dürfen.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("allowed entity names")]
   [JsonPropertyName("allowedEntityNames")]
   public IList<string> AllowedEntityNames { get; set; }
   /// <summary>
   /// Name des aktuellen Systemobjekttyps zur Prüfung der Zugriffsrechte
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("entity name of table view")]
   [JsonPropertyName("entityNameOfTableView")]
   public string EntityNameOfTableView { get; set; }
   /// <summary>
   /// Liste der Tabellenansichten-Namen, die von dieser Ansicht aufgerufen werden dürfen.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("allowed table view names")]
   [JsonPropertyName("allowedTableViewNames")]
   public IList<string> AllowedTableViewNames { get; set; }
   /// <summary>
   /// Aktueller Tabellenansichten-Name, um zu prüfen, ob er aufgerufen werden darf.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("table view name")]
   [JsonPropertyName("tableViewName")]
   public string TableViewName { get; set; }
   /// <summary>
   /// Nachricht für den Benutzer. An einigen Stellen taucht die Bezeichnung &quot;user message&quot; auf.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("user message")]
   [JsonPropertyName("userMessage")]
   public string UserMessage { get; set; }
   /// <summary>
   /// Liste der IDs der aufrufbaren Spaltenkonfigurationen (Core)
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("column configurations")]
   [JsonPropertyName("columnConfigurations")]
   public IList<Guid> ColumnConfigurations { get; set; }
   /// <summary>
   /// This member has no summary. It holds one id, while ColumnConfigurations holds the list.
   /// "(Core)" is part of the CSV header and must match exactly.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Selektierte Spaltenkonfiguration (Core)")]
   [JsonPropertyName("selektierteSpaltenkonfigurationCore")]
   public Guid? SelektierteSpaltenkonfigurationCore { get; set; }
}
