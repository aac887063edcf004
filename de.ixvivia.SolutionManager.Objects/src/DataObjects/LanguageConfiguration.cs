/*
 * Holds a language configuration as a CsvHelper row: three Guid lists of languages and the Guid of
 * the base language.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class LanguageConfiguration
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
    /// The property names are English but the headers are German, so CSV files must use "Sprachen",
    /// "Mögliche Sprachen" and "Aktive Sprachen". Each list stays null until assigned.
    /// </summary>
    [Name("Sprachen")]
    public IList<Guid> Languages {
        get;
        set;
    }

    [Name("Mögliche Sprachen")]
    public IList<Guid> AllowedLanguages {
        get;
        set;
    }

    [Name("Aktive Sprachen")]
    public IList<Guid> ActiveLanguages {
        get;
        set;
    }

    #endregion
    #region object references

    /// <summary>
    /// Nothing here requires BaseLanguage to appear in Languages or ActiveLanguages.
    /// </summary>
    [Name("Basissprache")]
    public Guid? BaseLanguage {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
