/*
 * Holds the state of the firewall rule administration view. It has an owner, a flag for also
 * showing rules of other servers, organisation and server selections with lists of allowed Guid
 * choices, and display text. The listed rules are Guid references, so rule data is loaded
 * separately from this object.
 */
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class VerwaltungVonFirewallregeln
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? Owner { get; set; }

		/// <summary>
		/// Flag gibt an, ob Regeln anderer Server als Localhost angezeigt werden sollen oder nicht
		/// </summary>
		public Boolean? AuchRegelnAndererServerAnzeigen { get; set; }
		
		public IList<Guid> ErlaubteOrganisationen { get; set; }
		
		public Guid? Organisation { get; set; }
		
		public IList<Guid> ErlaubteServer { get; set; }
		
		public Guid? Server { get; set; }
		
		public string Anzeige { get; set; }
		
		public IList<Guid> Firewallregeln { get; set; }
	}
}
