/*
 * Holds one database record as a CsvHelper row. Its base columns use German headers such as
 * "Erstellt am", unlike the English headers of several other classes here, so a file written for
 * those classes will not match this one.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Datenbank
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
    /// Without a Name attribute, CsvHelper uses the property name itself as the column header, so
    /// renaming this property renames the column.
    /// </summary>
    public string? Verwendungszweck { get; set; }

    [Name("Application-Key")]
    public string? ApplicationKey { get; set; }

    [Name("Team-Passwort")]
    public string? TeamPasswort { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references

    public Guid? Organisation { get; set; }

    public Guid? Lösung { get; set; }

    public Guid? Zugangsdaten { get; set; }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
