/*
 * CsvHelper row type for Ansprechperson records. [Name] maps the German header texts, while
 * Organisation through Auswahl have no attribute and are matched by their property names;
 * EMailAdressen holds several Guid values from one CSV column.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects;

public class Ansprechperson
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
	[Name("E-Mail-Adressen")]
	public IList<Guid>? EMailAdressen { get; set; }
	public Guid? Organisation { get; set; }
	public string? Vorname { get; set; }
	public string? Nachname { get; set; }
	public string? Titel { get; set; }
	public string? Anzeige { get; set; }
	public Guid? Auswahl { get; set; }
}
