/*
 * Gives the attribute names of Privilege as string constants, each equal to its property name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class Privilege
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		public static string SortKey => "SortKey";		public static string Name => "Name";	}
}
