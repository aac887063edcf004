/*
 * Lists servers for the server management view, sorted by organisation short form and hostname.
 * Optional filters for organisation and search term are appended after where 1=1. The organisation
 * choice only offers organisations that at least one server is assigned to.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.Names;
using Attributes = de.ixvivia.SolutionManager.Objects.Names.Attributes;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <inheritdoc />
public class VerwaltungVonServer : VerwaltungVonServerBase, IVerwaltungVonServer
{
    /// <inheritdoc />
    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        // The inner join repeats an organisation once for each assigned server, so distinct is
        // needed to list each organisation only once.
        return ObjectsUsingSql<Organisation>(
        $@"select distinct
    {OrganisationBase.GetColumnNamesAsString("x")}
from
    {DatabaseTables.Organisation} x
    inner join {DatabaseTables.Server} d on d.{Attributes.Server.Organisation}=x.Id
order by
    x.{Attributes.Organisation.Kurzform},
    x.{Attributes.Organisation.Name}");
    }

    /// <inheritdoc />
    public override string GetAnzeige() => Server?.Count.ToDisplayStringDe();

    /// <inheritdoc />
    public override IList<Server> GetServer()
    {
        // The left join keeps servers without an organisation, whose null short form decides where
        // they fall in the sort. It also lets the search match organisation columns.
        return ObjectsUsingSql<Server>(
        $@"select
    {ServerBase.GetColumnNamesAsString("x")}
from
    {DatabaseTables.Server} x
    left outer join {DatabaseTables.Organisation} o on o.Id=x.{Attributes.Server.Organisation}
where
    1=1
    {getSuchbegriffBedingung()}
    {getOrganisationBedingung()}
order by
    o.{Attributes.Organisation.Kurzform},
    x.[{Attributes.Server.Hostname}]");
    }

    private string getOrganisationBedingung()
    {
        if (Organisation != null)
        {
            return $@"and x.{Attributes.Server.Organisation}={Organisation.Id}";
        }

        return null;
    }

    private string getSuchbegriffBedingung()
    {
        var filter = Suchbegriff.ToSqlString();
        if (!string.IsNullOrEmpty(Suchbegriff))
        {
            // The search term is matched against organisation short form and name as well as
            // hostname, DNS name and IPv4 address.
            return
            $@"and (" +
            $@"o.[{Attributes.Organisation.Kurzform}] like '%{filter}%' " +
            $@"or o.[{Attributes.Organisation.Name}] like '%{filter}%' " +
            $@"or x.{Attributes.Server.Hostname} like '%{filter}%' " + 
            $@"or x.{Attributes.Server.DnsName} like '%{filter}%' " + 
            $@"or x.{Attributes.Server.Ipv4Adresse} like '%{filter}%'" + 
            @") ";
        }
        return null;
    }
} // VerwaltungVonServer
