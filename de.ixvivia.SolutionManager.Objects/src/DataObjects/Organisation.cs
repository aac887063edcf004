/*
 * Maps an organisation row for CsvHelper. It holds display, short form, name, homepage, domain and
 * namespace strings, a solution count, colours for the solution manager, and a list of Guids of
 * its solutions.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Organisation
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

    public string? Kurzform { get; set; }

    public string? Name { get; set; }

    public string? Homepage { get; set; }

    public string? Domäne { get; set; }

    public string? Namensraum { get; set; }

    /// <summary>
    /// AnzahlLösungen is a stored column, not computed from Lösungen, so the count and the list can
    /// differ; nothing in this class keeps them in step.
    /// </summary>
    [Name("Anzahl Lösungen")]
    public int? AnzahlLösungen {
        get;
        set;
    }

    [Name("Vordergrundfarbe in SolutionManager")]
    public string? VordergrundfarbeInSolutionManager {
        get;
        set;
    }

    [Name("Hintergrundfarbe in SolutionManager")]
    public string? HintergrundfarbeInSolutionManager {
        get;
        set;
    }

    #endregion
    #region collection properties

    /// <summary>
    /// Lösungen has no initializer and stays null until assigned.
    /// </summary>
    public IList<Guid> Lösungen {
        get;
        set;
    }

    #endregion
    #region object references
    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
