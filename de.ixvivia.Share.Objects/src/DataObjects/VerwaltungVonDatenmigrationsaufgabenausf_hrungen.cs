/*
 * Holds the state of a list view over Datenmigrationsaufgabenausführungen: an owner Guid, the
 * listed Guids and one selected Guid. The shared fields have English CSV headers and the rest have
 * German ones.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonDatenmigrationsaufgabenausführungen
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
	/// Both the JSON key and the default CSV header contain ü, so the CSV source must decode that
	/// letter correctly for the header to match. The list is null until set.
	/// </summary>
	[JsonPropertyName("datenmigrationsaufgabenausführungen")]
	public IList<Guid> Datenmigrationsaufgabenausführungen { get; set; }

	[Name("Selektiertes Datenmigrationsaufgabenausführung")]
	[JsonPropertyName("selektiertesDatenmigrationsaufgabenausführung")]
	public Guid? SelektiertesDatenmigrationsaufgabenausführung { get; set; }
	// #lateinit end properties
}
