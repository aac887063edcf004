/*
 * Maps one CsvHelper row. Every scalar is nullable so a missing value can be held as null, and
 * Suchbegriff, Anzeige and Organisationen bind by property name because they carry no Name
 * attribute.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonOrganisationen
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
	public string Suchbegriff { get; set; }
	public string Anzeige { get; set; }
	public IList<Guid> Organisationen { get; set; }
}
