/*
 * Holds the state of the organisation administration view. It keeps an owner reference, a search
 * term and display text, and lists the organisations as Guid references.
 */
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	public class VerwaltungVonOrganisationen
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? Owner { get; set; }
		
		public string Suchbegriff { get; set; }

		public string Anzeige { get; set; }
		
		public IList<Guid> Organisationen { get; set; }
	}
}
