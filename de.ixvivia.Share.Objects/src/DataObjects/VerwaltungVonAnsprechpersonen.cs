/*
 * Holds the state of a list view over Ansprechpersonen: an owner and an organisation as Guids, a
 * search term, a display text, the listed Guids and one selected Guid. All of these are mapped for
 * JSON and CSV.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonAnsprechpersonen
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

	[JsonPropertyName("organisation")]
	public Guid? Organisation { get; set; }

	[JsonPropertyName("suchbegriff")]
	public string Suchbegriff { get; set; }

	[JsonPropertyName("anzeige")]
	public string Anzeige { get; set; }

	/// <summary>
	/// Has no initialiser, so this is null until it is assigned. A JSON null or a missing key also
	/// leaves it null.
	/// </summary>
	[JsonPropertyName("ansprechpersonen")]
	public IList<Guid> Ansprechpersonen { get; set; }

	/// <summary>
	/// Nothing here checks that this Guid is one of Ansprechpersonen.
	/// </summary>
	[Name("Selektierte Ansprechperson")]
	[JsonPropertyName("selektierteAnsprechperson")]
	public Guid? SelektierteAnsprechperson { get; set; }
	// #lateinit end properties
}
