/*
 * Holds the state of a list view over EMailPostfächer: an owner Guid, the listed Guids and one
 * selected Guid. These are mapped to camelCase JSON keys and to CSV headers that mix English and
 * German.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonEMailPostfächer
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
	/// Needs an explicit header because the hyphenated text differs from the property name. The
	/// list is null until set.
	/// </summary>
	[Name("E-Mail-Postfächer")]
	[JsonPropertyName("eMailPostfächer")]
	public IList<Guid> EMailPostfächer { get; set; }

	[Name("Selektiertes E-Mail-Postfach")]
	[JsonPropertyName("selektiertesEMailPostfach")]
	public Guid? SelektiertesEMailPostfach { get; set; }
	// #lateinit end properties
}
