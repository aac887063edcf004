/*
 * Holds one phone number record with Guids in Ansprechperson and Kategorie, a Nummer string, a
 * free-text Bemerkung and a notfall flag. These are mapped to JSON keys and German CSV headers.
 */
using System;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class Telefonnummer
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

	[JsonPropertyName("ansprechperson")]
	public Guid? Ansprechperson { get; set; }

	[JsonPropertyName("nummer")]
	public string Nummer { get; set; }

	[JsonPropertyName("kategorie")]
	public Guid? Kategorie { get; set; }

	/// <summary>
	/// Nullable bool: a missing value reads as null, not false, so the flag counts as set only when
	/// it is true.
	/// </summary>
	[Name("Nur im Notfall benutzen")]
	[JsonPropertyName("nurImNotfallBenutzen")]
	public bool? NurImNotfallBenutzen { get; set; }

	[JsonPropertyName("bemerkung")]
	public string Bemerkung { get; set; }
	// #lateinit end properties
}
