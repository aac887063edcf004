/*
 * Lists organisations and keeps two derived attributes current. Each static query builds SQL text
 * from the base class column list and passes it to ObjectsUsingSql, ordered by Kurzform then Name.
 * GetOrganisationen narrows the list with a search term matched against Kurzform or Name. The two
 * join queries keep only organisations that have a server, or a server with firewall rules. The
 * change hooks keep Anzeige in step with Kurzform and Name, and fill Domäne from Homepage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects.Names;
using Attributes = de.ixvivia.FirewallManager.Objects.Names.Attributes;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	public class Organisation : OrganisationBase, IOrganisation
	{
		public static IList<Organisation> GetOrganisationen(string suchbegriff)
		{
			// The fixed "1=1" lets the optional condition begin with "and"; when
			// suchbegriffBedingung returns null, that line stays blank and every organisation is
			// returned.
			var result = string.Concat
			(
				"select" + Environment.NewLine
				,"    ", GetColumnNamesAsString("x"), Environment.NewLine
				,"from" + Environment.NewLine
				,"    ", DatabaseTables.Organisation, " x", Environment.NewLine
				,"where", Environment.NewLine
				,"    1=1", Environment.NewLine
				,"    ", suchbegriffBedingung(suchbegriff), Environment.NewLine
				,"order by", Environment.NewLine
				,"    x.[", Attributes.Organisation.Kurzform, "],", Environment.NewLine
				,"    x.[", Attributes.Organisation.Name, "]"
			);
			return ObjectsUsingSql<Organisation>(result);
		}
		/// <summary>
		/// Returns null for a null or empty term, which adds nothing to the where clause. The term
		/// goes through ToSqlString before being placed inside the quoted LIKE pattern.
		/// </summary>
		private static string suchbegriffBedingung(string suchbegriff)
		{
			// The term is converted before the empty check, so the check tests the converted value
			// rather than the raw input.
			suchbegriff = suchbegriff.ToSqlString();
			return
			(
				string.IsNullOrEmpty(suchbegriff)
				? null
				: string.Concat
				(
					"and (", Environment.NewLine
					,"        x.[", Attributes.Organisation.Kurzform, "] like '%", suchbegriff, "%'",Environment.NewLine
					,"        or x.[", Attributes.Organisation.Name, "] like '%", suchbegriff, "%'", Environment.NewLine
					,"    ) "
				)
			);
		}
		/// <summary>
		/// Hides the inherited AllObjects and always sorts by Kurzform, then Name.
		/// </summary>
		public static IList<Organisation> AllObjects()
		{
			var result = string.Concat
			(
				"select", Environment.NewLine
				,"    ", GetColumnNamesAsString("x"), Environment.NewLine
				,"from", Environment.NewLine
				,"    ", DatabaseTables.Organisation, " x", Environment.NewLine
				,"order by", Environment.NewLine
				,"    x.", Attributes.Organisation.Kurzform, ",", Environment.NewLine
				,"    x.", Attributes.Organisation.Name
			);
			return ObjectsUsingSql<Organisation>(result);
		}
		public static IList<Organisation> AllObjectsHavingServer()
		{
			// Distinct is needed because the inner join yields one row per server; an organisation
			// with three servers would otherwise appear three times.
			var result = string.Concat
			(
					"select distinct"	 , Environment.NewLine
				,"    ", GetColumnNamesAsString("x"), Environment.NewLine
				,"from", Environment.NewLine
				,"    ", DatabaseTables.Organisation, " x", Environment.NewLine
				,"    inner join [", DatabaseTables.Server, "] d on d.", Attributes.Server.Organisation, "=x.Id", Environment.NewLine
				,"order by", Environment.NewLine
				,"    x.", Attributes.Organisation.Kurzform, ",", Environment.NewLine
				,"    x.", Attributes.Organisation.Name
			);
			return ObjectsUsingSql<Organisation>(result);
		}
		public static IList<Organisation> AllObjectsHavingServerHavingFirewallregeln()
		{
			// Both inner joins multiply rows, per server and per firewall rule, and distinct
			// reduces them to one row per organisation; organisations with no server, or whose
			// servers have no rules, drop out.
			var result = string.Concat
			(
					"select distinct"   , Environment.NewLine
				,"    ", GetColumnNamesAsString("x"), Environment.NewLine
				,"from", Environment.NewLine
				,"    ", DatabaseTables.Organisation, " x", Environment.NewLine
				,"    inner join [", DatabaseTables.Server, "] s on s.", Attributes.Server.Organisation, "=x.Id", Environment.NewLine
				,"    inner join [", DatabaseTables.Firewallregel, "] fr on fr.", Attributes.Firewallregel.Server, "=s.Id", Environment.NewLine
				,"order by", Environment.NewLine
				,"    x.", Attributes.Organisation.Kurzform, ",", Environment.NewLine
				,"    x.", Attributes.Organisation.Name
			);
			return ObjectsUsingSql<Organisation>(result);
		}
		public void HomepageChanged(string previousValue, string newValue)
		{
			// Domäne is only derived while it is still empty, so a manually set domain is never
			// overwritten.
			if (!String.IsNullOrEmpty(this.Domäne)) return;
			// A null or empty homepage leaves Domäne empty, so a later homepage can still fill it.
			if (String.IsNullOrEmpty(this.Homepage)) return;
			this.Domäne = this.Homepage.ExtractDomainFromHomepage();
		}
		/// <summary>
		/// Kurzform and Name both re-derive Anzeige, because either change can decide which of the
		/// two is shown.
		/// </summary>
		public void KurzformChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}
		public void NameChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}
		private void updateAnzeige()
		{
			// Kurzform wins unless it is null or whitespace; for example Kurzform " " and Name
			// "Acme" give Anzeige "Acme".
			this.Anzeige = String.IsNullOrWhiteSpace(this.Kurzform) ? this.Name : this.Kurzform;
		}
	}
}
