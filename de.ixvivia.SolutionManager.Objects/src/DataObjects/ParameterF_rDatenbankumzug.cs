/*
 * Holds the parameters for moving a database as a CsvHelper row: the solution concerned, plus the
 * source and target databases, each as a Guid.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class ParameterFürDatenbankumzug
{
    #region base objects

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

    #endregion
    #region primitive properties
    #endregion
    #region collection properties
    #endregion
    #region object references

    public Guid? Lösung { get; set; }

    /// <summary>
    /// Nothing here stops source and target from being the same Guid, or either from being null.
    /// </summary>
    public Guid? Quelldatenbank { get; set; }

    public Guid? Zieldatenbank { get; set; }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
