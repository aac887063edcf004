/*
 * Maps one CsvHelper row with the same column set as VerwaltungVonDatenbankinstanzen. The two
 * differ only in the list property, which here is named Server and binds under that name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonServer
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
	[Name("Erlaubte Orgniasationen")]
	public IList<Guid> ErlaubteOrgniasationen { get; set; }
	public Guid? Organisation { get; set; }
	public string Anzeige { get; set; }
	public IList<Guid> Server { get; set; }
}
