/*
 * Holds one CSV record with the same common columns and German headers as
 * AdministrationOfPrivileges, plus search, display and Guid list fields.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects;

public class AdministrationOfUsers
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

    /// <summary>
    /// Suchbegriff, Anzeige and Benutzer carry no Name attribute, so their CSV headers must equal
    /// the property names exactly.
    /// </summary>
    public string Suchbegriff { get; set; }
    public string Anzeige { get; set; }
    public IList<Guid> Benutzer { get; set; }
}
