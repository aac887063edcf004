using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

/// <summary>
/// Holds the state of a list view over Kommunikationskanäle: an owner Guid, the listed Guids and
/// one selected Guid. These are mapped to camelCase JSON keys and to CSV headers that mix English
/// and German.
/// </summary>
public class VerwaltungVonKommunikationskanäle
{
	// #lateinit begin properties

	[Name("ID")]
	[JsonPropertyName("id")]
	public int? Id { get; set; }

	[Name("LOID")]
	[JsonPropertyName("loid")]
	public Guid? Loid { get; set; }

	[Name("created on")]
	[JsonPropertyName("createdOn")]
	public DateTime? CreatedOn { get; set; }

	[Name("updated on")]
	[JsonPropertyName("updatedOn")]
	public DateTime? UpdatedOn { get; set; }

	[Name("sort key")]
	[JsonPropertyName("sortKey")]
	public int? SortKey { get; set; }

	[Name("Besitzer")]
	[JsonPropertyName("owner")]
	public Guid? Owner { get; set; }

	/// <summary>
	/// The JSON key and the default CSV header both contain ä. The list stays null until it is set
	/// or deserialised.
	/// </summary>
	[JsonPropertyName("kommunikationskanäle")]
	public IList<Guid> Kommunikationskanäle { get; set; }

	[Name("Selektierter Kommunikationskanal")]
	[JsonPropertyName("selektierterKommunikationskanal")]
	public Guid? SelektierterKommunikationskanal { get; set; }
	// #lateinit end properties
}
