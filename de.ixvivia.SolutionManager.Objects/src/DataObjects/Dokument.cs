/*
 * Maps a document row for CsvHelper: a label, a file value and a Guid link to an application
 * deployment. It also carries the German-headed base columns for ID, LOID, creation, update and
 * sort key.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Dokument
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

    public string? Bezeichnung { get; set; }

    /// <summary>
    /// Datei is kept as plain text, and this class neither opens nor checks the file it names.
    /// </summary>
    public string? Datei { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references

    public Guid? Anwendungsbereitstellung {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
