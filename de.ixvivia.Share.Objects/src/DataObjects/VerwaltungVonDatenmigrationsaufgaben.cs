/*
 * Holds the state of a list view over Datenmigrationsaufgaben: an owner Guid, the listed Guids and
 * one selected Guid. The shared fields have English CSV headers and the rest have German ones.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonDatenmigrationsaufgaben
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
	/// Null until it is assigned or deserialised, so callers must check it before enumerating.
	/// </summary>
	[JsonPropertyName("datenmigrationsaufgaben")]
	public IList<Guid> Datenmigrationsaufgaben { get; set; }

	/// <summary>
	/// Nothing here ensures that the selected Guid is in the list.
	/// </summary>
	[Name("Selektiertes Datenmigrationsaufgabe")]
	[JsonPropertyName("selektiertesDatenmigrationsaufgabe")]
	public Guid? SelektiertesDatenmigrationsaufgabe { get; set; }
	// #lateinit end properties
}
