/*
 * Describes one row of a CSV table for a data migration task execution. CsvHelper's Name attribute
 * ties each property to a column header, and every property is nullable and starts as null, so a
 * column that is never set stays null.
 */
using CsvHelper.Configuration.Attributes;
using System;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class DataMigrationTaskExecution
    {
		[Name("ID")]
		public int? Id { get; set; } = null;

		[Name("LOID")]
		public Guid? Loid { get; set; } = null;

		[Name("created on")]
		public DateTime? CreatedOn { get; set; } = null;

		[Name("updated on")]
		public DateTime? UpdatedOn { get; set; } = null;

		[Name("sort key")]
		public int? SortKey { get; set; } = null;

		[Name("data migration task ref")]
		public Guid? DataMigrationTaskRef { get; set; } = null;

		[Name("data migration task")]
		public Guid? DataMigrationTask { get; set; } = null;

		[Name("execution started on")]
		public DateTime? ExecutionStartedOn { get; set; } = null;

		[Name("execution finished on")]
		public DateTime? ExecutionFinishedOn { get; set; } = null;
    }
}
