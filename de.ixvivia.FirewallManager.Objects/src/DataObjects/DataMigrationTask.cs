/*
 * Holds one data migration task record. It carries the shared Id, Loid, timestamps and sort key,
 * plus a name, technical name, class name and description, all nullable or reference types.
 */
using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class DataMigrationTask
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		public string Name { get; set; }

		public string TechnicalName { get; set; }

		public string ClassName { get; set; }

		public string Description { get; set; }
	}
}
