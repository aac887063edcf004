/*
 * Represents an entity of a solution as a CsvHelper row. It holds a display name, a technical name
 * under the header "Technischer Name", and the Guid of its solution.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Entität
{
    #region base objects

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

    #endregion
    #region primitive properties

    public string? Name { get; set; }

    [Name("Technischer Name")]
    public string? TechnischerName { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references

    /// <summary>
    /// Lösung has no Name attribute, so its header is the property name including the umlaut, and a
    /// CSV header spelled without it will not bind.
    /// </summary>
    public Guid? Lösung { get; set; }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
