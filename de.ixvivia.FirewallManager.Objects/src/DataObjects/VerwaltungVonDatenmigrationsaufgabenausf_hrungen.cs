/*
 * Holds the state of the task execution administration view. It keeps an owner reference and lists
 * the executions as Guid references, not objects.
 */
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class VerwaltungVonDatenmigrationsaufgabenausführungen
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? Owner { get; set; }
		
		public IList<Guid> Datenmigrationsaufgabenausführungen { get; set; }
	}
}
