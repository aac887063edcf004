using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Share.Objects.DataObjects;
/// <summary>
/// Sprachen has no CSV Name attribute, so CsvHelper uses the property name as its header.
/// SelektierteSpracheCore has an explicit header. The timestamp and sort headers are English here,
/// but Owner maps to German "Besitzer". Keep each one exact, since a renamed header no longer maps.
/// </summary>
public class VerwaltungVonSprachenCore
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
   /// IDs der Sprachen.
   /// </summary>
   [JsonPropertyName("sprachen")]
   public IList<Guid> Sprachen { get; set; }
   /// <summary>
   /// Die aktuell ausgewählte Sprache
   /// </summary>
   [CsvHelper.Configuration.Attributes.Name("Selektierte Sprache (Core)")]
   [JsonPropertyName("selektierteSpracheCore")]
   public Guid? SelektierteSpracheCore { get; set; }
}
