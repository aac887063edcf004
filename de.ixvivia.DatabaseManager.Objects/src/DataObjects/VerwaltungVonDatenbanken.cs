/*
 * Maps one CsvHelper row whose shared columns use German headers. Properties without a Name
 * attribute, such as Suchbegriff, Lösung, Anzeige and Datenbanken, bind by their property names.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class VerwaltungVonDatenbanken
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
	/// CsvHelper matches this header text exactly, so changing its spelling stops it binding to
	/// existing files.
	/// </summary>
	[Name("Erlaubte Orgniasationen")]
	public IList<Guid> ErlaubteOrgniasationen { get; set; }
	public Guid? Organisation { get; set; }
	public Guid? Lösung { get; set; }
	public string Anzeige { get; set; }
	public IList<Guid> Datenbanken { get; set; }
	[Name("Selektierte Datenbank")]
	public Guid? SelektierteDatenbank { get; set; }
}
