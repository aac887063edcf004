using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Abbildung eines Servers.
	/// </summary>
	public class Server
	{
		/// <summary>
		/// Id and Loid are set when the server is stored.
		/// </summary>
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		/// <summary>
		/// Der lokale Hostname des Servers
		/// </summary>
		public string Hostname { get; set; }

		/// <summary>
		/// Der vollständige DNS-Name des Servers
		/// </summary>
		public string DnsName { get; set; }
		
		public string Ipv4Adresse { get; set; }
		
		public string InterneBezeichnung { get; set; }

		/// <summary>
		/// The property name is spelt "Orgniasationen"; mapped names rely on that exact spelling.
		/// </summary>
		public IList<Guid> ErlaubteOrgniasationen { get; set; }
		
		/// <summary>
		/// The migration copies Organisation onto rules.
		/// </summary>
		public Guid? Organisation { get; set; }

		public string Anzeige { get; set; }
	}
}
