/*
 * Gives the attribute names of User as string constants, each equal to its property name.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
	public static class User
	{
		public static string Id => "Id";

		public static string Loid => "Loid";

		public static string CreatedOn => "CreatedOn";

		public static string UpdatedOn => "UpdatedOn";

		/// <summary>
		/// The list Privileges and the Guid reference Language get plain names just like the scalar
		/// fields. Password, PasswordHash and PasswordSalt here are only names and hold no values.
		/// </summary>
		public static string SortKey => "SortKey";		public static string FirstName => "FirstName";		public static string LastName => "LastName";		public static string Fullname => "Fullname";		public static string UserName => "UserName";		public static string Comment => "Comment";		public static string Password => "Password";		public static string PasswordHash => "PasswordHash";		public static string PasswordSalt => "PasswordSalt";		public static string Privileges => "Privileges";		public static string Hidden => "Hidden";		public static string Language => "Language";	}
}
