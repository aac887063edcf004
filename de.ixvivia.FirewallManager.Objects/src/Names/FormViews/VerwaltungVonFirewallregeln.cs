/*
 * Holds the rule administration form title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonFirewallregeln
	{
        	public static string VerwaltungVonFirewallregeln_ => "Verwaltung von Firewallregeln";

	}
}
