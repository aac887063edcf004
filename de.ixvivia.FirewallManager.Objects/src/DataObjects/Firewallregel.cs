/*
 * Represents one firewall rule: organisation and server references with lists of allowed Guid
 * choices, host and server names, program path, port, protocol, status flags and display text.
 * ServerZuweisen fills the server, server name, hostname and organisation columns of rules with a
 * null server, matching rule and server on hostname.
 */
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class Firewallregel
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		public IList<Guid> ErlaubteOrganisationen { get; set; }
		
		public Guid? Organisation { get; set; }
		
		public IList<Guid> ErlaubteServer { get; set; }
		
		public Guid? Server { get; set; }
		
		public string Hostname { get; set; }
		
		public string Name { get; set; }
		
		public DateTime? GeändertAm { get; set; }
		
		public DateTime? AktiviertAm { get; set; }
		
		public string Servername { get; set; }
		
		public string Instanzname { get; set; }
		
		public string Programmpfad { get; set; }
		
		public Boolean? AlleHostsErlauben { get; set; }

		/// <summary>
		/// Unlike the allowed organisation and server lists, which hold Guid references, this list
		/// holds full EntfernterHost objects.
		/// </summary>
		public IList<EntfernterHost> ErlaubteHosts { get; set; }
		
		public string Einfärbung { get; set; }
		
		public Boolean? NameBearbeitbar { get; set; }

		public Boolean? HatNichtAktivierteÄnderung { get; set; }

		public Boolean? Fehlerhaft { get; set; }

		public string Anzeige { get; set; }

        public int? Port { get; set; }

        public string Protokoll { get; set; }
    }
}
