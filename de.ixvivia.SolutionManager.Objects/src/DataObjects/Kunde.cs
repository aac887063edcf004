/*
 * Maps a customer row for CsvHelper. It holds display text, debtor, name and namespace fields, a
 * flag for whether the name may be edited, and the Guid of the customer's organisation.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Kunde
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

    public string? Anzeige { get; set; }

    public string? Debitor { get; set; }

    public string? Name { get; set; }

    public string? Namensraum { get; set; }

    /// <summary>
    /// NameBearbeitbar is bool?, so an empty CSV field gives null rather than false.
    /// </summary>
    [Name("Name bearbeitbar")]
    public bool? NameBearbeitbar { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references

    public Guid? Organisation {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
