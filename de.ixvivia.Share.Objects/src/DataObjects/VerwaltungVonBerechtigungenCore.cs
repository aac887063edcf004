/*
 * Holds the state of a list view over Berechtigungen: an owner Guid, the listed Guids and one
 * selected Guid. These are mapped to JSON keys and German CSV headers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonBerechtigungenCore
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

	/// <summary>
	/// Null until assigned. The CSV header Berechtigungen comes from the property name, since no
	/// Name attribute is given.
	/// </summary>
	[JsonPropertyName("berechtigungen")]
	public IList<Guid> Berechtigungen { get; set; }

	[Name("Selektierte Berechtigung (Core)")]
	[JsonPropertyName("selektierteBerechtigungCore")]
	public Guid? SelektierteBerechtigungCore { get; set; }
	// #lateinit end properties
}
