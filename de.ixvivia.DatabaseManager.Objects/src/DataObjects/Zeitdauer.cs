/*
 * Maps one CsvHelper row holding nullable Jahre, Monate, Tage, Stunden, Minuten and Sekunden
 * counts, plus the Datenbanksicherung Guid and the Anzeige text.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class Zeitdauer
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
	public Guid? Datenbanksicherung { get; set; }
	/// <summary>
	/// Each unit is stored on its own and no carry is applied, so 90 minutes stays Minuten = 90
	/// rather than becoming Stunden = 1, Minuten = 30.
	/// </summary>
	public int? Jahre { get; set; }
	public int? Monate { get; set; }
	public int? Tage { get; set; }
	public int? Stunden { get; set; }
	public int? Minuten { get; set; }
	public int? Sekunden { get; set; }
	public string Anzeige { get; set; }
}
