/*
 * Stores solution manager settings that differ per host. It holds the host name, the root folder
 * for solutions on that host, and the Guid of the personal settings record it belongs to, all
 * mapped to CSV columns by CsvHelper.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class HostAbhängigeEinstellungenSolutionManager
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

    [Name("Persönliche Einstellungen SolutionManager")]
    public Guid? PersönlicheEinstellungenSolutionManager {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion


    #region other members

    /// <summary>
    /// Hostname has no Name attribute, so its CSV header is "Hostname".
    /// </summary>
    public string? Hostname { get; set; }

    [Name("Stammverzeichnis für Lösungen")]
    public string? StammverzeichnisFürLösungen {
        get;
        set;
    }

    #endregion
}
