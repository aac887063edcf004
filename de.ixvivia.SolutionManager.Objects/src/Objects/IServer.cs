using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Change hooks for the organisation, host, DNS and IPv4 fields of a server, and the allowed organisations.
	/// </summary>
	internal interface IServer
	{
		void OrganisationChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);

		void HostnameChanged(string previousValue, string newValue);

		void DnsNameChanged(string previousValue, string newValue);

		void Ipv4AdresseChanged(string previousValue, string newValue);

		IList<Organisation> GetErlaubteOrgniasationen();
	}
}
