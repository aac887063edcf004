/*
 * Holds one named privilege. A user is given it through UserPrivilege link records, which point
 * here by Guid.
 */
using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class Privilege
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public string Name { get; set; }
	}
}
