/*
 * Stores personal solution manager settings as a CsvHelper row. It holds a list of Guids of
 * host-specific settings, the owner's Guid under the header "Besitzer", and the owner's display
 * text.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class PersönlicheEinstellungenSolutionManager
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

    /// <summary>
    /// The list starts as null. This class does not check that each listed record links back here
    /// through its PersönlicheEinstellungenSolutionManager value.
    /// </summary>
    [Name("Host-abhängige Einstellungen")]
    public IList<Guid> HostAbhängigeEinstellungen {
        get;
        set;
    }

    #endregion
    #region object references

    [Name("Besitzer")]
    public Guid? Owner {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion


    #region other members

    [Name("Besitzer Anzeige")]
    public string? BesitzerAnzeige {
        get;
        set;
    }

    #endregion
}
