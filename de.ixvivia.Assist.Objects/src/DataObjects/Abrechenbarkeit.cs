/*
 * Row type for Abrechenbarkeit records in CSV: CsvHelper uses each [Name] as the header text, and
 * Bezeichnung, which has no attribute, is matched by its property name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects;

public class Abrechenbarkeit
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
	public string? Bezeichnung { get; set; }
}
