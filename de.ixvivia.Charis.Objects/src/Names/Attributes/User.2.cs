/*
 * Holds the attribute names of User as static properties, including Fullname and the Password,
 * PasswordHash and PasswordSalt entries. Each returns a string equal to its property name.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class User
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string FirstName => "FirstName";
	public static string LastName => "LastName";
	public static string UserName => "UserName";
	public static string Comment => "Comment";
	public static string Fullname => "Fullname";
	public static string Privileges => "Privileges";
	public static string Hidden => "Hidden";
	public static string Password => "Password";
	public static string PasswordHash => "PasswordHash";
	public static string PasswordSalt => "PasswordSalt";
	public static string Language => "Language";
}
