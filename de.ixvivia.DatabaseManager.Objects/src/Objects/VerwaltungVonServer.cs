/*
 * Builds SQL for a server administration view: GetErlaubteOrgniasationen lists the organisations
 * that own servers, GetServer lists servers, and GetAnzeige reports how many entries the Server
 * list holds. GetServer starts its where clause with 1=1, so each optional filter from
 * getSuchbegriffBedingung and getOrganisationBedingung can be added as an "and …" fragment. When a
 * helper returns null, the interpolation inserts nothing. The filters read the Suchbegriff and
 * Organisation properties each time GetServer runs.
 */
using System.Collections.Generic;
using CsvHelper;
using CsvHelper.Configuration;
using de.ixvivia.Charis.Objects.Abstract;
using static de.ixvivia.Charis.Tools.StringExtension;
using static de.ixvivia.Charis.Tools.IntegerExtension;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class VerwaltungVonServer : VerwaltungVonServerBase, IVerwaltungVonServer
{
    /// <summary>
    /// Only organisations that own at least one server are offered.
    /// </summary>
    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        // The inner join gives one row per server, and distinct folds those rows together, so an
        // organisation with three servers appears once.
        return ObjectsUsingSql<Organisation>($"""
                                              select distinct
                                                  {OrganisationBase.GetColumnNamesAsString("x")}
                                              from
                                                  {Names.DatabaseTables.Organisation} x
                                                  inner join {Names.DatabaseTables.Server} d on d.{Names.Attributes.Server.Organisation}=x.Id
                                              order by
                                                  x.{Names.Attributes.Organisation.Kurzform},
                                                  x.{Names.Attributes.Organisation.Name}
                                              """);
    }

    public override string GetAnzeige()
    {
        // Null when the list is null.
        int? anzahl = Server?.Count;
        return anzahl?.ToDisplayStringDe();
    }

    /// <summary>
    /// Servers without an organisation still appear because of the left join; the organisation
    /// filter is applied to the server's own column.
    /// </summary>
    public override IList<Server> GetServer()
    {
        // Sorting by the joined organisation's short form groups the servers by organisation, and
        // the hostname orders them within each group.
        return ObjectsUsingSql<Server>($"""
                                        select
                                            {ServerBase.GetColumnNamesAsString("x")}
                                        from
                                            {Names.DatabaseTables.Server} x
                                            left outer join {Names.DatabaseTables.Organisation} o on o.Id=x.{Names.Attributes.Server.Organisation}
                                        where
                                            1=1
                                            {getSuchbegriffBedingung()}
                                            {getOrganisationBedingung()}
                                        order by
                                            o.{Names.Attributes.Organisation.Kurzform},
                                            x.[{Names.Attributes.Server.Hostname}]
                                        """);
    }

    /// <summary>
    /// The returned fragment starts with "and" so it can follow the 1=1 placeholder or the search
    /// fragment.
    /// </summary>
    private string? getOrganisationBedingung()
    {
        if (Organisation == null) { return null; }
        return $"and x.{Names.Attributes.Server.Organisation}={Organisation.Id}";
    }

    private string? getSuchbegriffBedingung()
    {
        // The converted term goes between % wildcards, so "web" becomes like '%web%' in every
        // searched column.
        string? suchbegriff = Suchbegriff.ToSqlString();
        // The empty check uses the raw term, so whitespace-only input still filters.
        if (string.IsNullOrEmpty(Suchbegriff)) { return null; }

        // Searches organisation short form and name, hostname, DNS name and IPv4 address as
        // substrings.
        return "and ("
               + $"o.[{Names.Attributes.Organisation.Kurzform}] like '%{suchbegriff}%' "
               + $"or o.[{Names.Attributes.Organisation.Name}] like '%{suchbegriff}%' "
               + $"or x.{Names.Attributes.Server.Hostname} like '%{suchbegriff}%' "
               + $"or x.{Names.Attributes.Server.DnsName} like '%{suchbegriff}%' "
               + $"or x.{Names.Attributes.Server.Ipv4Adresse} like '%{suchbegriff}%'"
               + ") ";
    }
}
