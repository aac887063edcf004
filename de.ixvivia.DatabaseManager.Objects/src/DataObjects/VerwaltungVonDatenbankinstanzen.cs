/*
 * Maps one CsvHelper row; the first six columns use German headers, while Suchbegriff,
 * Organisation, Anzeige and Datenbankinstanzen bind by property name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonDatenbankinstanzen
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
	/// <summary>
	/// Spelled as in VerwaltungVonDatenbanken, so both types read the same column title.
	/// </summary>
	[Name("Erlaubte Orgniasationen")]
	public IList<Guid> ErlaubteOrgniasationen { get; set; }
	public Guid? Organisation { get; set; }
	public string Anzeige { get; set; }
	public IList<Guid> Datenbankinstanzen { get; set; }
}
