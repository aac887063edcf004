using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Share.Objects.DataObjects;
/// <summary>
/// Every property is nullable, so a field missing from the JSON stays null. The CSV headers differ
/// from the JSON names ("Besitzer" against "owner"). Renaming either one breaks reading data stored
/// under the old name.
/// </summary>
public class VerwaltungVonOrganisationen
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
   [CsvHelper.Configuration.Attributes.Name("created on")]
   [JsonPropertyName("createdOn")]
   public DateTime? CreatedOn { get; set; }
   /// <summary>
   /// Instant of the last change in UTC
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("updated on")]
   [JsonPropertyName("updatedOn")]
   public DateTime? UpdatedOn { get; set; }
   /// <summary>
   /// Used for manual sorting.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("sort key")]
   [JsonPropertyName("sortKey")]
   public int? SortKey { get; set; }
   /// <summary>
   /// User responsible for object
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Besitzer")]
   [JsonPropertyName("owner")]
   public Guid? Owner { get; set; }
   /// <summary>
   /// Filter für Suche
   /// </summary>
   [JsonPropertyName("suchbegriff")]
   public string Suchbegriff { get; set; }
   /// <summary>
   /// Objektfeld
   /// </summary>
   [JsonPropertyName("anzeige")]
   public string Anzeige { get; set; }
   /// <summary>
   /// IDs der Organisationen
   /// </summary>
   [JsonPropertyName("organisationen")]
   public IList<Guid> Organisationen { get; set; }
   /// <summary>
   /// The three members above have no CSV Name attribute, so CsvHelper uses their property names as
   /// headers. This one holds a single id, while Organisationen holds a list.
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Selektierte Organisation")]
   [JsonPropertyName("selektierteOrganisation")]
   public Guid? SelektierteOrganisation { get; set; }
}
