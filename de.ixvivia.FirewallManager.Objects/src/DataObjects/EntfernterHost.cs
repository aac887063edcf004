/*
 * Describes one remote host entry by IP address text and a label. It has Guid references to a rule
 * and a configuration, and every field is nullable or a reference type.
 */
using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class EntfernterHost
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? Regel { get; set; }
		
		public Guid? Konfiguration { get; set; }
		
		public string IPAdresse { get; set; }
		
		public string Bezeichnung { get; set; }
	}
}
