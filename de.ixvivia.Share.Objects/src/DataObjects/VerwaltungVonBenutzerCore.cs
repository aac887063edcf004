/*
 * Holds the state of a list view over Benutzer: an owner, a search term, a display text, the
 * listed Guids and one selected Guid. The shared fields use German CSV headers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonBenutzerCore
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

	[Name("Besitzer")]
	[JsonPropertyName("owner")]
	public Guid? Owner { get; set; }

	[JsonPropertyName("suchbegriff")]
	public string Suchbegriff { get; set; }

	[JsonPropertyName("anzeige")]
	public string Anzeige { get; set; }

	/// <summary>
	/// Without a Name attribute the CSV header is the property name Benutzer. The list starts as
	/// null.
	/// </summary>
	[JsonPropertyName("benutzer")]
	public IList<Guid> Benutzer { get; set; }

	/// <summary>
	/// Nothing here checks this Guid against Benutzer.
	/// </summary>
	[Name("Selektierter Benutzer (Core)")]
	[JsonPropertyName("selektierterBenutzerCore")]
	public Guid? SelektierterBenutzerCore { get; set; }
	// #lateinit end properties
}
