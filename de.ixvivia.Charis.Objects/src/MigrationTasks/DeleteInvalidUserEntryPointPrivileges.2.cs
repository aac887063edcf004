/*
 * Removes UserEntryPointPrivilege rows whose Privilege is null or refers to an Id absent from the
 * Privilege table. Both deletes are sent as one batch.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class DeleteInvalidUserEntryPointPrivileges : IMigrationTask
{
	public void Run()
	{
		var sql = """
		          delete x
		          from
		          	[UserEntryPointPrivilege] x
		          where
		          	x.Privilege is null

		          delete x
		          from
		          	[UserEntryPointPrivilege] x
		          	left outer join [Privilege] p on p.Id=x.Privilege
		          where
		          	p.Id is null
		          """;
		Database.ExecuteNonQuery(sql);
	}
}
