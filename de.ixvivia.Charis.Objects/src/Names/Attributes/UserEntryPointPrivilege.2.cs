/*
 * Names the two link columns, UserEntryPoint and Privilege, plus the shared bookkeeping columns.
 * The cleanup SQL joins on the Privilege column.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class UserEntryPointPrivilege
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string UserEntryPoint => "UserEntryPoint";
	public static string Privilege => "Privilege";
}
