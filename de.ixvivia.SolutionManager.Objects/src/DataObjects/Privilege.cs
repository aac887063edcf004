/*
 * Extends the Charis Privilege type with CsvHelper-mapped columns for the base fields and a name
 * column, using German headers.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Privilege : de.ixvivia.Charis.Objects.DataObjects.Privilege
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

    /// <summary>
    /// The property is called Name but its CSV header is "Bezeichnung", so files must use that
    /// header.
    /// </summary>
    [Name("Bezeichnung")]
    public string? Name { get; set; }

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
