/*
 * Holds one CSV record. The timestamps and sort key bind to German headers such as "Erstellt am",
 * unlike the English headers in AdministrationOfLanguages, while Id, LOID and Besitzer are the
 * same.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects;

public class AdministrationOfPrivileges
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

    [Name("Besitzer")]
    public Guid? Owner { get; set; }

    public IList<Guid> Berechtigungen { get; set; }
}
