/*
 * Holds the state of the server administration view. It has an owner reference, a search term, an
 * organisation selection with its allowed Guid choices and display text, and lists the servers as
 * Guid references.
 */
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class VerwaltungVonServer
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? Owner { get; set; }
		
		public IList<Guid> Server { get; set; }
		
		public string Suchbegriff { get; set; }
		
		public IList<Guid> ErlaubteOrgniasationen { get; set; }
		
		public Guid? Organisation { get; set; }

		public string Anzeige { get; set; }
	}
}
