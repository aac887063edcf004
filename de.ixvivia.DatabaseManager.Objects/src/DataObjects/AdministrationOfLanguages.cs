/*
 * Holds one CSV record in memory. CsvHelper binds each property to the header text in its Name
 * attribute, and the nullable types let a field hold no value.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class AdministrationOfLanguages
{
    [Name("ID")]
    public int? Id { get; set; }
    [Name("LOID")]
    public Guid? Loid { get; set; }
    [Name("created on")]
    public DateTime? CreatedOn { get; set; }
    [Name("updated on")]
    public DateTime? UpdatedOn { get; set; }
    [Name("sort key")]
    public int? SortKey { get; set; }
    [Name("Besitzer")]
    public Guid? Owner { get; set; }
    /// <summary>
    /// This property has no Name attribute, so CsvHelper matches it by its own property name,
    /// Sprachen.
    /// </summary>
    public IList<Guid> Sprachen { get; set; }
}
