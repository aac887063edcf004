using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Share.Objects.DataObjects;
/// <summary>
/// The CSV headers here are German ("Erstellt am", "Besitzer") while the JSON names stay English.
/// Both are matched by name, so renaming either breaks reading stored data.
/// </summary>
public class VerwaltungVonVerwendungskategorien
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
   [CsvHelper.Configuration.Attributes.Name("Besitzer")]
   [JsonPropertyName("owner")]
   public Guid? Owner { get; set; }
   /// <summary>
   /// IDs der Verwendungskategorien
   /// </summary>
   [JsonPropertyName("verwendungskategorien")]
   public IList<Guid> Verwendungskategorien { get; set; }
   /// <summary>
   /// This holds one category id next to the Verwendungskategorien list. That list has no CSV Name
   /// attribute and is mapped by its property name.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Selektierte Verwendungskategorie")]
   [JsonPropertyName("selektierteVerwendungskategorie")]
   public Guid? SelektierteVerwendungskategorie { get; set; }
}
