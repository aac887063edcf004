/*
 * Describes one run of a data migration task as a CSV record. CsvHelper matches each property to
 * the column named in its Name attribute. Every value is nullable, so a missing or empty field
 * leaves it null.
 */
using System;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.DataObjects;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class DataMigrationTaskExecution : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTaskExecution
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

    [Name("Datenmigrationsaufgabe")]
    public Guid? DataMigrationTask { get; set; }

    #endregion
    #region backward references

    [Name("Datenmigrationsaufgabe")]
    public Guid? DataMigrationTaskRef { get; set; }

    #endregion
    #region collection backward references
    #endregion
    #region other members

    /// <summary>
    /// Start and finish times are set separately, and nothing in this class checks that the finish
    /// lies after the start.
    /// </summary>
    [Name("Ausführung gestartet um")]
    public DateTime? ExecutionStartedOn {
        get;
        set;
    }

    [Name("Ausführung beendet um")]
    public DateTime? ExecutionFinishedOn {
        get;
        set;
    }

    #endregion
}
