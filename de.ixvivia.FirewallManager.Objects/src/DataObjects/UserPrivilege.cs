/*
 * Links one user to one privilege through two Guid references. A User object holds these link
 * records in its Privileges list.
 */
using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class UserPrivilege
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? User { get; set; }
		
		public Guid? Privilege { get; set; }
	}
}
