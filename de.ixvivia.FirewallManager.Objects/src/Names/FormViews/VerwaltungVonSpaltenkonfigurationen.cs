/*
 * Holds the lowercase English title of the column configuration administration form.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.FormViews
{
	public static class VerwaltungVonSpaltenkonfigurationen
	{
		public static string AdministrationOfColumnConfiguration => "administration of column configuration";

	}
}
