/*
 * Seeds the Privilege table with a single Administrator row with a fixed Loid, but only when the
 * table is empty.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssureAdministratorPrivilege : IMigrationTask
    {
        public void Run()
		{
            Database.ExecuteNonQuery(@"if exists (select 1 from [Privilege])
begin
	return
end

truncate table [Privilege]

insert into [Privilege] (Loid, [Name])
values ('E99C2F53-7F5D-4187-BABD-0C77CBE54D9E', 'Administrator')");
		}
    }
}
