/*
 * Holds the filter and result state of a list view over Kommunikationen: Postfach, Organisation
 * and Ansprechperson as Guids, a search term, a date range, five filter flags, the resulting Guid
 * list and one selected Guid. Every filter value is nullable, so an unset filter reads as null
 * instead of a default. All of it is mapped to JSON keys and CSV headers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class VerwaltungVonKommunikationen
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

	[JsonPropertyName("postfach")]
	public Guid? Postfach { get; set; }

	[JsonPropertyName("organisation")]
	public Guid? Organisation { get; set; }

	/// <summary>
	/// MöglicheAnsprechpersonen and Ansprechperson are separate values, and nothing here checks
	/// that the chosen one appears in the list.
	/// </summary>
	[Name("Mögliche Ansprechpersonen")]
	[JsonPropertyName("möglicheAnsprechpersonen")]
	public IList<Guid> MöglicheAnsprechpersonen { get; set; }

	[JsonPropertyName("ansprechperson")]
	public Guid? Ansprechperson { get; set; }

	[JsonPropertyName("suchbegriff")]
	public string Suchbegriff { get; set; }

	/// <summary>
	/// The class does not order DatumVon and DatumBis; a caller may set either, both or neither.
	/// </summary>
	[Name("Datum von")]
	[JsonPropertyName("datumVon")]
	public DateTime? DatumVon { get; set; }

	[Name("Datum bis")]
	[JsonPropertyName("datumBis")]
	public DateTime? DatumBis { get; set; }

	/// <summary>
	/// Each of these flags has three states, so null must be handled apart from false wherever they
	/// are read.
	/// </summary>
	[Name("Eingänge anzeigen")]
	[JsonPropertyName("eingängeAnzeigen")]
	public bool? EingängeAnzeigen { get; set; }

	[Name("Ausgänge anzeigen")]
	[JsonPropertyName("ausgängeAnzeigen")]
	public bool? AusgängeAnzeigen { get; set; }

	[Name("Interne anzeigen")]
	[JsonPropertyName("interneAnzeigen")]
	public bool? InterneAnzeigen { get; set; }

	[Name("Auch ausgeblendete anzeigen")]
	[JsonPropertyName("auchAusgeblendeteAnzeigen")]
	public bool? AuchAusgeblendeteAnzeigen { get; set; }

	[Name("Alle Treffer anzeigen")]
	[JsonPropertyName("alleTrefferAnzeigen")]
	public bool? AlleTrefferAnzeigen { get; set; }

	/// <summary>
	/// Null until assigned. Nothing here relates its contents to the filter values above or to
	/// SelektierteKommunikation.
	/// </summary>
	[JsonPropertyName("kommunikationen")]
	public IList<Guid> Kommunikationen { get; set; }

	[JsonPropertyName("anzeige")]
	public string Anzeige { get; set; }

	[Name("Selektierte Kommunikation")]
	[JsonPropertyName("selektierteKommunikation")]
	public Guid? SelektierteKommunikation { get; set; }
	// #lateinit end properties
}
