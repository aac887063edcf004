/*
 * Deletes every Privilege row that shares its Loid with a row of lower Id, so the lowest Id per
 * Loid remains.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class DeleteDuplicatePrivileges : IMigrationTask
{
	public void Run()
	{
		var sql = $"""
		           delete p2
		           from
		           	[{DatabaseTables.Privilege}] p1
		           	inner join [{DatabaseTables.Privilege}] p2 on p2.Id>p1.Id and p2.Loid=p1.Loid
		           """;
		Database.ExecuteNonQuery(sql);
	}
}
