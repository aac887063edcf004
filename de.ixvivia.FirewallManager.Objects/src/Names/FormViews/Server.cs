/*
 * Holds the server form title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class Server
	{
        public static string Server_ => "Server";
	}
}
