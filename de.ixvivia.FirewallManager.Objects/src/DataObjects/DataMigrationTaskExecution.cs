/*
 * Records one run of a data migration task. It has two Guid references related to the task and
 * nullable start and finish times, beside the shared identity fields.
 */
using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class DataMigrationTaskExecution
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? DataMigrationTask { get; set; }
		
		public Guid? DataMigrationTaskRef { get; set; }
		
		public DateTime? ExecutionStartedOn { get; set; }
		
		public DateTime? ExecutionFinishedOn { get; set; }
	}
}
