using System;
using System.Text.Json.Serialization;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Share.Objects.DataObjects;
/// <summary>
/// Unlike the other data objects here, this one has no Owner property. Bezeichnung carries only a
/// JSON name, so CsvHelper maps it by the property name "Bezeichnung".
/// </summary>
public class Verwendungskategorie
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
   /// Bezeichnung der Kategorie
   /// </summary>
   [JsonPropertyName("bezeichnung")]
   public string Bezeichnung { get; set; }
}
