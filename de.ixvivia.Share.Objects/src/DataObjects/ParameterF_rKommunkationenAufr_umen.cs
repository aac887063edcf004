/*
 * Holds the input and state of a clean-up step over communications: a search term, the candidate
 * Guids for deletion, a count, a confirmation flag and one selected item. All of these are mapped
 * to JSON keys and German CSV headers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class ParameterFürKommunkationenAufräumen
{
	// #lateinit begin properties

	[Name("ID")]
	[JsonPropertyName("id")]
	public int? Id { get; set; }

	[Name("LOID")]
	[JsonPropertyName("loid")]
	public Guid? Loid { get; set; }

	[Name("Erstellt am")]
	[JsonPropertyName("createdOn")]
	public DateTime? CreatedOn { get; set; }

	[Name("Aktualisiert am")]
	[JsonPropertyName("updatedOn")]
	public DateTime? UpdatedOn { get; set; }

	[Name("Sortierschlüssel")]
	[JsonPropertyName("sortKey")]
	public int? SortKey { get; set; }

	[JsonPropertyName("suchbegriff")]
	public string Suchbegriff { get; set; }

	/// <summary>
	/// Nothing here ties this count to the length of ZuLöschendeKommunikationen, so code that reads
	/// both must keep them in step itself.
	/// </summary>
	[Name("Anzahl zu löschende Kommunikationen")]
	[JsonPropertyName("anzahlZuLöschendeKommunikationen")]
	public int? AnzahlZuLöschendeKommunikationen { get; set; }

	[Name("Zu löschende Kommunikationen")]
	[JsonPropertyName("zuLöschendeKommunikationen")]
	public IList<Guid> ZuLöschendeKommunikationen { get; set; }

	/// <summary>
	/// Nullable bool, so null and false are separate states; a check with == true holds only when
	/// the value is true.
	/// </summary>
	[Name("Löschung bestätigt")]
	[JsonPropertyName("löschungBestätigt")]
	public bool? LöschungBestätigt { get; set; }

	/// <summary>
	/// Nothing here checks that this Guid is one of ZuLöschendeKommunikationen.
	/// </summary>
	[Name("Selektierte Kommunikation")]
	[JsonPropertyName("selektierteKommunikation")]
	public Guid? SelektierteKommunikation { get; set; }
	// #lateinit end properties
}
