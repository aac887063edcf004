/*
 * Holds an organisation record in flat form for JSON and CSV exchange: contact strings, plus Guid
 * links to other records instead of nested objects. Properties without a Name attribute use
 * CsvHelper's default, which takes the property name as the CSV header.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class Organisation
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

	[JsonPropertyName("anzeige")]
	public string Anzeige { get; set; }

	[JsonPropertyName("name")]
	public string Name { get; set; }

	[JsonPropertyName("kurzform")]
	public string Kurzform { get; set; }

	/// <summary>
	/// Needs an explicit CSV header because the hyphenated text cannot be derived from the property
	/// name.
	/// </summary>
	[Name("E-Mail-Adresse")]
	[JsonPropertyName("eMailAdresse")]
	public string EMailAdresse { get; set; }

	[JsonPropertyName("telefonnummer")]
	public string Telefonnummer { get; set; }

	[JsonPropertyName("homepage")]
	public string Homepage { get; set; }

	/// <summary>
	/// The JSON key contains a non-ASCII letter. System.Text.Json's default encoder writes it
	/// escaped, and readers unescape it before matching.
	/// </summary>
	[JsonPropertyName("domäne")]
	public string Domäne { get; set; }

	/// <summary>
	/// Has no initialiser, so this list is null until it is set or deserialised; check it before
	/// adding.
	/// </summary>
	[JsonPropertyName("ansprechpersonen")]
	public IList<Guid> Ansprechpersonen { get; set; }

	[JsonPropertyName("anschrift")]
	public Guid? Anschrift { get; set; }

	[JsonPropertyName("kunde")]
	public Guid? Kunde { get; set; }

	[Name("Selektiertes Ansprechperson")]
	[JsonPropertyName("selektiertesAnsprechperson")]
	public Guid? SelektiertesAnsprechperson { get; set; }
	// #lateinit end properties
}
