/*
 * Links a language configuration to one language as a CsvHelper row, holding just the two Guids
 * plus the base columns.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class LanguageReference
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

    /// <summary>
    /// Headers are German ("Konfiguration Sprachen", "Sprache") while property names are English.
    /// Renaming a property therefore leaves the CSV column unchanged.
    /// </summary>
    [Name("Konfiguration Sprachen")]
    public Guid? LanguageConfiguration {
        get;
        set;
    }

    [Name("Sprache")]
    public Guid? Language {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
