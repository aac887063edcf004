/*
 * Extends the Charis DataMigrationTask and redeclares each member shown here with new, so it can
 * carry German CsvHelper header names. A reference typed as the base class reaches the base
 * members, not these, so values read through this type are not visible through the base.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects;

public class DataMigrationTask : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask
{
	[Name("ID")]
	public new int? Id { get; set; }
	[Name("LOID")]
	public new Guid? Loid { get; set; }
	[Name("Erstellt am")]
	public new DateTime? CreatedOn { get; set; }
	[Name("Aktualisiert am")]
	public new DateTime? UpdatedOn { get; set; }
	[Name("Sortierschlüssel")]
	public new int? SortKey { get; set; }
	[Name("Bezeichnung")]
	public new string? Name { get; set; }
	[Name("Technischer Name")]
	public new string? TechnicalName { get; set; }
	[Name("Klassenname")]
	public new string? ClassName { get; set; }
	[Name("Beschreibung")]
	public new string? Description { get; set; }
}
