/*
 * Adds the database queries and display-name logic that sit on top of ServerBase. Each query
 * builds SQL text with GetColumnNamesAsString("x"), so the table alias must be x. Optional filters
 * are appended after "where 1=1" as fragments that start with "and", and the text is passed to
 * ObjectsUsingSql<Server>. The Hostname, DnsName and Ipv4Adresse change handlers all recompute
 * Anzeige. GetCurrentServer matches this machine by host name and then by the cached own IP.
 */
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects.Names;
using Attributes = de.ixvivia.FirewallManager.Objects.Names.Attributes;

// ReSharper disable once CheckNamespace

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	public class Server : ServerBase, IServer
	{
		/// <summary>
		/// Backing cache for MyIp, shared by every Server in the process.
		/// </summary>
		private static string myIp;

		public static IList<Server> AllObjects()
		{
			var sql = $@"select
    {GetColumnNamesAsString("x")}
from
    [{DatabaseTables.Server}] x
order by
    x.{Attributes.Server.Anzeige}";

			return ObjectsUsingSql<Server>(sql);
		}

		/// <summary>
		/// distinct is needed because the inner join yields one row per Firewallregel, so a server
		/// with several rules would otherwise repeat.
		/// </summary>
		public static IList<Server> AllObjectsHavingFirewallregeln(Organisation organisation)
		{
			var sql = $@"select distinct
    {GetColumnNamesAsString("x")}
from
    [{DatabaseTables.Server}] x
    inner join {DatabaseTables.Firewallregel} fr on fr.[{Attributes.Firewallregel.Server}]=x.Id
where
    1=1
    {getOrganisationBedingung(organisation)}
order by
    x.{Attributes.Server.Anzeige}";
			return ObjectsUsingSql<Server>(sql);
		}

		/// <summary>
		/// The left outer join keeps servers without an organisation, whose o columns are then null
		/// for filtering and sorting.
		/// </summary>
		public static IList<Server> GetServer(string suchbegriff, OrganisationBase organisation)
		{
			var sql = $@"select
    {GetColumnNamesAsString("x")}
from
    [{DatabaseTables.Server}] x
    left outer join {DatabaseTables.Organisation} o on o.Id=x.{Attributes.Server.Organisation}
where
    1=1
    {getSuchbegriffBedingung(suchbegriff)}
    {getOrganisationBedingung(organisation)}
order by
    o.{Attributes.Organisation.Kurzform},
    x.[{Attributes.Server.Hostname}]";
			return ObjectsUsingSql<Server>(sql);
		}

		private static string getOrganisationBedingung(OrganisationBase organisation)
		{
			// A null result interpolates as empty text, so the query keeps just "where 1=1" and no
			// organisation filter applies.
			return organisation == null ? null : $"and x.{Attributes.Server.Organisation}={organisation.Id}";
		}

		private static string getSuchbegriffBedingung(string suchbegriff)
		{
			// The term is converted before the emptiness check, so a term that becomes empty adds
			// no filter. For example, "web" matches a hostname "web01" or an organisation name
			// containing "web".
			suchbegriff = suchbegriff.ToSqlString();
			return string.IsNullOrEmpty(suchbegriff)
				? null
				: $@"and (
        o.[{Attributes.Organisation.Kurzform}] like '%{suchbegriff}%'
        or o.[{Attributes.Organisation.Name}] like '%{suchbegriff}%'
        or x.{Attributes.Server.Hostname} like '%{suchbegriff}%'
        or x.{Attributes.Server.DnsName} like '%{suchbegriff}%'
        or x.{Attributes.Server.Ipv4Adresse} like '%{suchbegriff}%'
     ) ";
		}

		public static Server GetCurrentServer()
		{
			var computerName = System.Environment.MachineName.ToSqlString();
			var sql = $@"select
    {GetColumnNamesAsString("x")}
from
    [{DatabaseTables.Server}] x
where
    x.[{Attributes.Server.Hostname}]='{computerName}'";
			var servers = ObjectsUsingSql<Server>(sql);
			// Prefers the row whose Ipv4Adresse equals this machine's IP, then the first row with
			// no IP, else null. If two rows share the host name and only one has an empty IP, that
			// row wins when the other's IP differs from MyIp.
			return servers?.FirstOrDefault(x => Equals(x.Ipv4Adresse, MyIp)) ?? servers?.FirstOrDefault(x => string.IsNullOrEmpty(x.Ipv4Adresse));
		}

		/// <summary>
		/// The previous and new values are ignored; only the current fields feed updateAnzeige.
		/// </summary>
		public void HostnameChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		public void DnsNameChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		public void Ipv4AdresseChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		public override IList<Organisation> GetErlaubteOrgniasationen()
		{
			return Organisation.AllObjects();
		}

		private void updateAnzeige()
		{
			// Priority is DnsName, then Hostname, then Ipv4Adresse, with empty treated as missing.
			// DnsName "" and Hostname "srv1" give "srv1".
			Anzeige = string.IsNullOrEmpty(DnsName)
				? string.IsNullOrEmpty(Hostname) ? Ipv4Adresse : Hostname
				: DnsName;
		}

		/// <summary>
		/// ??= stores the first non-null result; a null from GetMyIp is fetched again on the next
		/// read.
		/// </summary>
		private static string MyIp => myIp ??= RuntimeSettings.GetMyIp();
	}
}
