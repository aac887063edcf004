/*
 * Holds one CSV record with the common Id, LOID, timestamp and sort-key columns under German
 * headers, plus Bezeichnung, which binds by its property name.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects;

public class Anwendungstyp
{
    [Name("ID")]
    public int? Id { get; set; }

    [Name("LOID")]
    public Guid? Loid { get; set; }

    [Name("Erstellt am")]
    public DateTime? CreatedOn { get; set; }

    [Name("Aktualisiert am")]
    public DateTime? UpdatedOn { get; set; }

    [Name("Sortierschlüssel")]
    public int? SortKey { get; set; }

    public string Bezeichnung { get; set; }
}
