/*
 * Gives the privilege named like Administrat% the name Administrator and a fixed Loid. Then it
 * sets Privilege 1 on the user entry point 19 rows whose Privilege is null. The rename runs first.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class UpdatePrivilegeAdministrator : IMigrationTask
    {
        public void Run()
        {
            updatePrivilegeAdministrator();
            updateReferencesToPrivilegeAdministrator();
        }

        private void updateReferencesToPrivilegeAdministrator()
        {
            // Only rows with a null Privilege change, so existing links keep their value.
            Database.ExecuteNonQuery($@"update x
set
	x.[{Attributes.UserEntryPointPrivilege.Privilege}]=1,
	x.UpdatedOn=getdate()
from
	[{DatabaseTables.UserEntryPointPrivilege}] x
where
	x.[{Attributes.UserEntryPointPrivilege.UserEntryPoint}]=19
	and x.[{Attributes.UserEntryPointPrivilege.Privilege}] is null");
        }

        private void updatePrivilegeAdministrator()
        {
            // The pattern matches every name starting with Administrat, so several rows may end up
            // with the same name and Loid.
            Database.ExecuteNonQuery($@"update x
set
	x.Loid='E99C2F53-7F5D-4187-BABD-0C77CBE54D9E',
	x.[{Attributes.Privilege.Name}]='Administrator',
	x.UpdatedOn=getdate()
from
	[{DatabaseTables.Privilege}] x
where
	x.[{Attributes.Privilege.Name}] like 'Administrat%'");
        }
    }
}
