/*
 * Links a user to a privilege by Guid for JSON and CSV exchange, using German CSV headers.
 */
using System;
using System.Text.Json.Serialization;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.Interfaces;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.DataObjects;

public class UserPrivilege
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

	[Name("Benutzer")]
	[JsonPropertyName("user")]
	public Guid? User { get; set; }

	/// <summary>
	/// Still serialised alongside PrivilegeRef, and nothing here copies a value between the two.
	/// Reading it from code raises the Obsolete compiler warning.
	/// </summary>
	[Obsolete("please use attribute PrivilegeRef instead")]
	[Name("Berechtigung")]
	[JsonPropertyName("privilege")]
	public Guid? Privilege { get; set; }

	[Name("Berechtigung Ref")]
	[JsonPropertyName("privilegeRef")]
	public Guid? PrivilegeRef { get; set; }

	// #lateinit end properties
}
