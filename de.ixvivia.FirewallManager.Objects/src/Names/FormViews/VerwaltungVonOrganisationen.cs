/*
 * Holds the organisation administration title; the underscore avoids the class name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonOrganisationen
	{
        	public static string VerwaltungVonOrganisationen_ => "Verwaltung von Organisationen";

	}
}
