/*
 * Holds an organisation's short form, name, homepage, domain and display text beside the shared
 * identity fields. Firewallregel, Server and the administration views refer to organisations by
 * Guid, not by object.
 */
using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Abbildung einer Organisation.
	/// </summary>
	public class Organisation
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public string Kurzform { get; set; }
		
		public string Name { get; set; }
		
		public string Homepage { get; set; }
		
		public string Domäne { get; set; }

		public string Anzeige { get; set; }
	}
}
