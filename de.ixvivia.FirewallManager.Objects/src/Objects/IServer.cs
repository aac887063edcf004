/*
 * Declares change hooks for Hostname, DnsName and Ipv4Adresse that receive previous and new
 * values, and the getter GetErlaubteOrgniasationen returning Organisation objects.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System.Collections.Generic;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IServer
{
    void HostnameChanged(string previousValue, string newValue);
    void DnsNameChanged(string previousValue, string newValue);
    void Ipv4AdresseChanged(string previousValue, string newValue);
    IList<Organisation> GetErlaubteOrgniasationen();
}
