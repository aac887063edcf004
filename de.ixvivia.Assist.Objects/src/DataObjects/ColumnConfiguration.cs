/*
 * CsvHelper row type for column configuration records, keyed by user and table Guid plus a field
 * name and a width.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects;

public class ColumnConfiguration
{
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
	/// <summary>
	/// These headers are lower-case English phrases, unlike the German headers of the other row
	/// types, and CsvHelper's default header matching is case-sensitive.
	/// </summary>
	[Name("user Loid")]
	public Guid? UserLoid { get; set; }
	[Name("table Loid")]
	public Guid? TableLoid { get; set; }
	[Name("fieldname")]
	public string? Fieldname { get; set; }
	[Name("width")]
	public int? Width { get; set; }
	[Name("user name")]
	public string? UserName { get; set; }
	[Name("entity name of table view")]
	public string? EntityNameOfTableView { get; set; }
	[Name("table view name")]
	public string? TableViewName { get; set; }
}
