/*
 * Holds the firewall manager configuration form title, shorter than the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class KonfigurationFirewallManager
	{
        public static string Konfiguration => "Konfiguration";
	}
}
