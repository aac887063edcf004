/*
 * Ties a user Guid, a table Guid and a field name to a column width, with the user and table view
 * names stored alongside. It is mapped for CSV and JSON like the other record classes.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ColumnConfiguration
{
    [Name("ID")]
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    [Name("LOID")]
    [JsonPropertyName("loid")]
    public Guid? Loid { get; set; }

    /// <summary>
    /// The CSV headers for this and the next two properties are in German, while the other record
    /// classes use "created on", "updated on" and "sort key". The JSON keys stay the same as in
    /// those classes. A CSV written with the English headers will not bind to these three
    /// properties.
    /// </summary>
    [Name("Erstellt am")]
    [JsonPropertyName("createdOn")]
    public DateTime? CreatedOn { get; set; }

    [Name("Aktualisiert am")]
    [JsonPropertyName("updatedOn")]
    public DateTime? UpdatedOn { get; set; }

    [Name("Sortierschlüssel")]
    [JsonPropertyName("sortKey")]
    public int? SortKey { get; set; }

    [Name("user Loid")]
    [JsonPropertyName("userLoid")]
    public Guid? UserLoid { get; set; }

    [Name("table Loid")]
    [JsonPropertyName("tableLoid")]
    public Guid? TableLoid { get; set; }

    [Name("fieldname")]
    [JsonPropertyName("fieldname")]
    public string Fieldname { get; set; }

    [Name("width")]
    [JsonPropertyName("width")]
    public int? Width { get; set; }

    [Name("user name")]
    [JsonPropertyName("userName")]
    public string UserName { get; set; }

    [Name("entity name of table view")]
    [JsonPropertyName("entityNameOfTableView")]
    public string EntityNameOfTableView { get; set; }

    [Name("table view name")]
    [JsonPropertyName("tableViewName")]
    public string TableViewName { get; set; }
}
