/*
 * Carries one LanguageReference record for JSON and CSV exchange. Each property is nullable and
 * bound to a camelCase JSON key and an English CSV header, so an absent value stays null instead
 * of becoming 0, an empty Guid or DateTime.MinValue.
 */
using System;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.Interfaces;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class LanguageReference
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

	/// <summary>
	/// This CSV header is German while the record's other headers are English, so a CSV import must
	/// match this exact text.
	/// </summary>
	[Name("Konfiguration Sprachen")]
	[JsonPropertyName("languageConfiguration")]
	public Guid? LanguageConfiguration { get; set; }

	[Name("Sprache")]
	[JsonPropertyName("language")]
	public Guid? Language { get; set; }

	// #lateinit end properties
}
