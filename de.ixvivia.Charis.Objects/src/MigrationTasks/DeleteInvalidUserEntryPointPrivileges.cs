/*
 * Removes UserEntryPointPrivilege rows whose Privilege is null, then removes rows whose Privilege
 * Id matches no Privilege row. Both statements go out in one call.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class DeleteInvalidUserEntryPointPrivileges : IMigrationTask
    {
        public void Run()
        {
            Database.ExecuteNonQuery(@"delete x
from
	[UserEntryPointPrivilege] x
where
	x.Privilege is null

delete x
from
	[UserEntryPointPrivilege] x
	left outer join [Privilege] p on p.Id=x.Privilege
where
	p.Id is null");
        }
    }
}
