/*
 * Maps one CSV row through CsvHelper. Each Name attribute binds a property to a German header,
 * while Berechtigungen has no attribute and so binds by its own property name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonBerechtigungenCore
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
	[Name("Besitzer")]
	public Guid? Owner { get; set; }
	public IList<Guid> Berechtigungen { get; set; }
}
