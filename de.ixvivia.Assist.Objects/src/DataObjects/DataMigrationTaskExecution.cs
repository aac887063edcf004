/*
 * Declares a CSV row shape for one run of a data migration task. It derives from the class of the
 * same name in the Charis namespace and adds nullable columns whose CsvHelper Name attributes give
 * the German header texts used for reading and writing.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class DataMigrationTaskExecution : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTaskExecution
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public System.Guid? Loid { get; set; }

        [Name("Erstellt am")]
        public System.DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public System.DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        [Name("Datenmigrationsaufgabe")]
        public System.Guid? DataMigrationTask { get; set; }

        /// <summary>
        /// Shares the header "Datenmigrationsaufgabe" with DataMigrationTask, so both properties
        /// map to the same column name.
        /// </summary>
        [Name("Datenmigrationsaufgabe")]
        public System.Guid? DataMigrationTaskRef { get; set; }

        [Name("Ausführung gestartet um")]
        public System.DateTime? ExecutionStartedOn { get; set; }

        [Name("Ausführung beendet um")]
        public System.DateTime? ExecutionFinishedOn { get; set; }

    }
}
