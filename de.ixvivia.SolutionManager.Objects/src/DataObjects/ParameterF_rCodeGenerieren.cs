/*
 * Carries the parameters for code generation as a CsvHelper row: whether to generate a Swift
 * model, and the target folder for it. The base columns have German headers.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class ParameterFürCodeGenerieren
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

    [Name("Swift-Modell generieren")]
    public bool? SwiftModellGenerieren {
        get;
        set;
    }

    /// <summary>
    /// The folder is plain text. This class does not check that it exists, or that the flag is set
    /// when a folder is given.
    /// </summary>
    [Name("Zielordner für Swift-Modell")]
    public string? ZielordnerFürSwiftModell {
        get;
        set;
    }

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
