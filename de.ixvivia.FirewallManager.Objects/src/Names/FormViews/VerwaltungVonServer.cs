/*
 * Holds the server administration form title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonServer
	{
        	public static string VerwaltungVonServer_ => "Verwaltung von Server";
	}
}
