/*
 * Holds the solution manager's global configuration as a CsvHelper row. It stores a default icon
 * value and Guid links to the organisation's own record and to the default-value records for model
 * and user databases.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class KonfigurationSolutionManager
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

    [Name("Standard-Icon")]
    public string? StandardIcon { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references

    [Name("Eigene Organisation")]
    public Guid? EigeneOrganisation {
        get;
        set;
    }

    /// <summary>
    /// Both default references are plain Guids. This class does not load the records they name, so
    /// callers resolve them separately.
    /// </summary>
    [Name("Standardwerte für Modelldatenbanken")]
    public Guid? StandardwerteFürModelldatenbanken {
        get;
        set;
    }

    [Name("Standardwerte für Benutzerdatenbanken")]
    public Guid? StandardwerteFürBenutzerdatenbanken {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
