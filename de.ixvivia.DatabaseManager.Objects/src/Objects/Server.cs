/*
 * Finds the Server record for this machine by its host name and the local IPv4 address. Anzeige is
 * kept as DnsName, else Hostname, else Ipv4Adresse. Organisations are offered sorted by Kurzform
 * and then Name.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Server : ServerBase, IServer
{
    /// <summary>
    /// Cached local IP; a null result is fetched again on the next access.
    /// </summary>
    private static string? myIp;

    public static Server GetCurrentServer()
    {
        // The machine name passes through ToSqlString before it is placed inside the quoted SQL
        // literal.
        string hostname = Environment.MachineName.ToSqlString();
        IList<Server> servers = Object.ObjectsUsingSql<Server>($"select\r\n    {GetColumnNamesAsString("x")}\r\nfrom\r\n    [{Names.DatabaseTables.Server}] x\r\nwhere\r\n    x.[{Names.Attributes.Server.Hostname}]='{hostname}'")!;
        // Among rows with this host name, a row whose IPv4 matches the local IP wins. Otherwise
        // the first row with no IP is used, and if neither exists the result is null.
        return servers?.FirstOrDefault(x => Equals(x.Ipv4Adresse, MyIp)) ?? servers?.FirstOrDefault(x => string.IsNullOrEmpty(x.Ipv4Adresse))!;
    }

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
        return Organisation.ObjectsUsingSql<Organisation>($"select\r\n    {OrganisationBase.GetColumnNamesAsString("x")}\r\nfrom\r\n    {Names.DatabaseTables.Organisation} x\r\norder by\r\n    x.{Names.Attributes.Organisation.Kurzform},\r\n    x.{Names.Attributes.Organisation.Name}")!;
    }

    private void updateAnzeige()
    {
        // Example: an empty DnsName with Hostname "db01" shows "db01". With both empty, the IPv4
        // address is shown.
        Anzeige = string.IsNullOrEmpty(DnsName) ? string.IsNullOrEmpty(Hostname) ? Ipv4Adresse : Hostname : DnsName;
    }

    private static string? MyIp => myIp ??= RuntimeSettings.GetMyIp();
}
