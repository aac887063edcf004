/*
 * Holds one attribute type record as a set of properties with no logic of its own. CsvHelper
 * matches each property to the CSV header in its Name attribute, and System.Text.Json matches it
 * to the key in its JsonPropertyName attribute. The nullable value types let an empty or absent
 * column or key stay null instead of becoming 0, false or an empty Guid.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AttributeType
{   
    
    [Name("ID")]
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    [Name("LOID")]
    [JsonPropertyName("loid")]
    public Guid? Loid { get; set; }

    [Name("created on")]
    [JsonPropertyName("createdOn")]
    public DateTime? CreatedOn { get; set; }

    [Name("updated on")]
    [JsonPropertyName("updatedOn")]
    public DateTime? UpdatedOn { get; set; }

    [Name("sort key")]
    [JsonPropertyName("sortKey")]
    public int? SortKey { get; set; }

    [Name("name")]
    [JsonPropertyName("name")]
    public string Name { get; set; }

    [Name("technical name")]
    [JsonPropertyName("technicalName")]
    public string TechnicalName { get; set; }

    [Name("code type")]
    [JsonPropertyName("codeType")]
    public string CodeType { get; set; }

    [Name("database type")]
    [JsonPropertyName("databaseType")]
    public string DatabaseType { get; set; }

    [Name("legacy loid")]
    [JsonPropertyName("legacyLoid")]
    public Guid? LegacyLoid { get; set; }

    [Name("comment")]
    [JsonPropertyName("comment")]
    public string Comment { get; set; }

    [Name("default format string")]
    [JsonPropertyName("defaultFormatString")]
    public string DefaultFormatString { get; set; }

    [Name("default column width")]
    [JsonPropertyName("defaultColumnWidth")]
    public int? DefaultColumnWidth { get; set; }

    [Name("default lazy loading")]
    [JsonPropertyName("defaultLazyLoading")]
    public bool? DefaultLazyLoading { get; set; }

    /// <summary>
    /// Holds several Guid values, while SelectedWidgetType holds one. Nothing here requires the
    /// selected value to appear in this list, or the list to be non-null.
    /// </summary>
    [Name("widget types")]
    [JsonPropertyName("widgetTypes")]
    public IList<Guid> WidgetTypes { get; set; }

    [Name("selected widget type")]
    [JsonPropertyName("selectedWidgetType")]
    public Guid? SelectedWidgetType { get; set; }
}
