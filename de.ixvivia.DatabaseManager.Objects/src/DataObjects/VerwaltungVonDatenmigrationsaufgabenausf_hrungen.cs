/*
 * Maps one CsvHelper row with English timestamp and sort-key headers but a German owner header.
 * The list property has no attribute and so binds by its own name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonDatenmigrationsaufgabenausführungen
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
	public IList<Guid> Datenmigrationsaufgabenausführungen { get; set; }
}
