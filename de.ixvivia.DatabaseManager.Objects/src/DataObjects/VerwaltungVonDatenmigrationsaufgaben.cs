/*
 * Maps one CsvHelper row. Unlike the German-headed sibling types, its timestamp and sort-key
 * columns expect English headers such as "created on", so files written for those types will not
 * bind here.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonDatenmigrationsaufgaben
{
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
	[Name("Besitzer")]
	public Guid? Owner { get; set; }
	public IList<Guid> Datenmigrationsaufgaben { get; set; }
}
