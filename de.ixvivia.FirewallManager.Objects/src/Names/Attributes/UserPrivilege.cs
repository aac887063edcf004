/*
 * Gives the attribute names of UserPrivilege as string constants, including its User and Privilege
 * references.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class UserPrivilege
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		public static string SortKey => "SortKey";		public static string User => "User";		public static string Privilege => "Privilege";	}
}
