/*
 * CsvHelper row type for AnsprechpersonAuswahl records, which refer to an Ansprechperson, an
 * E-Mail address and a Parameter für E-Mail Versand by Guid.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects;

public class AnsprechpersonAuswahl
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
	public Guid? Ansprechperson { get; set; }
	[Name("E-Mail-Adresse")]
	public Guid? EMailAdresse { get; set; }
	public string? Name { get; set; }
	public string? Organisation { get; set; }
	/// <summary>
	/// The header text has spaces and an umlaut, so it must match the CSV header character for
	/// character.
	/// </summary>
	[Name("Parameter für E-Mail Versand")]
	public Guid? ParameterFürEMailVersand { get; set; }
}
