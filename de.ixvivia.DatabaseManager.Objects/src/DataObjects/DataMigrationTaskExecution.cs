/*
 * Maps one row of a task execution CSV export onto the Charis DataMigrationTaskExecution type. It
 * holds the task reference and the start and finish times, all as nullable values.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class DataMigrationTaskExecution : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTaskExecution {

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

    [Name("Datenmigrationsaufgabe")]
    public Guid? DataMigrationTask { get; set; }

    /// <summary>
    /// The export has two columns that share the header Datenmigrationsaufgabe. NameIndex(1) binds
    /// this property to the second of them, and the property above takes the first.
    /// </summary>
    [Name("Datenmigrationsaufgabe")]
    [NameIndex(1)]
    public Guid? DataMigrationTaskRef { get; set; }

    [Name("Ausführung gestartet um")]
    public DateTime? ExecutionStartedOn { get; set; }

    [Name("Ausführung beendet um")]
    public DateTime? ExecutionFinishedOn { get; set; }
  }
}
