/*
 * Internal contract with string change callbacks for Hostname, DnsName and Ipv4Adresse, plus the
 * allowed Organisation list.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IServer
{
    void HostnameChanged(string previousValue, string newValue);
    void DnsNameChanged(string previousValue, string newValue);
    void Ipv4AdresseChanged(string previousValue, string newValue);
    IList<Organisation> GetErlaubteOrgniasationen();
}
