/*
 * Holds one record read from or written to CSV. Each Name attribute gives the header text that
 * CsvHelper matches to that property, spelled exactly as written.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects;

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
    /// Has no Name attribute, so CsvHelper matches it by its property name, Sprachen.
    /// </summary>
    public IList<Guid> Sprachen { get; set; }
}
