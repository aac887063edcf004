/*
 * Names the columns of UserPrivilege, which pairs a User with a Privilege, plus the bookkeeping
 * columns shared by every name class.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class UserPrivilege
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string User => "User";
	public static string Privilege => "Privilege";
}
