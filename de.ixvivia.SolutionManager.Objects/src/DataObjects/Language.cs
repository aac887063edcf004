/*
 * Represents a language as a CsvHelper row with a display name, an ISO code and an ISO code
 * suffix, plus the English-headed base columns.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Language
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

    public string? Name { get; set; }

    /// <summary>
    /// Code and suffix are separate strings, and this class neither joins them nor checks them
    /// against any ISO list.
    /// </summary>
    [Name("ISO-Code")]
    public string? IsoCode { get; set; }

    [Name("ISO-Code-Suffix")]
    public string? IsoCodeSuffix { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references
    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
