/*
 * Holds the firewall rule form title, which is shorter than the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class Firewallregel
	{
        public static string Regel => "Regel";
	}
}
