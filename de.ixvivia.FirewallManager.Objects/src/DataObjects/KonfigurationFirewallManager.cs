/*
 * Holds the firewall manager configuration: besides the shared identity fields, only a list of
 * full EntfernterHost objects.
 */
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class KonfigurationFirewallManager
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		public IList<EntfernterHost> PermanentErlaubteHosts { get; set; }
	}
}
