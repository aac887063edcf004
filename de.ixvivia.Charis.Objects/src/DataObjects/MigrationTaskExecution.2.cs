/*
 * Holds one run of a migration task as a CsvHelper record, with each property bound to a CSV
 * header through its Name attribute. It opens with the same five ID, LOID, timestamp and sort-key
 * columns as the other record classes.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class MigrationTaskExecution
    {
        #region Properties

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

        /// <summary>
        /// "migration task" and "migration task ref" are separate headers bound to separate Guid
        /// properties, and this class ties neither to the other.
        /// </summary>
        [Name("migration task")]
        public Guid? MigrationTask { get; set; }

        [Name("migration task ref")]
        public Guid? MigrationTaskRef { get; set; }

        /// <summary>
        /// Start and finish are each nullable, so a row can carry a start time without a finish
        /// time.
        /// </summary>
        [Name("execution started on")]
        public DateTime? ExecutionStartedOn { get; set; }

        [Name("execution finished on")]
        public DateTime? ExecutionFinishedOn { get; set; }

        #endregion Properties
    }

}
