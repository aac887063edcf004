/*
 * Migration that normalises the administrator privilege with SQL. Each privilege whose name starts
 * with Administrat gets a fixed Loid and the name Administrator. Next, entry-point privilege rows
 * for UserEntryPoint 19 that have no privilege get privilege 1.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class UpdatePrivilegeAdministrator : IMigrationTask {
        public UpdatePrivilegeAdministrator() {
        }

        public void Run() {
            updatePrivilegeAdministrator();
            updateReferencesToPrivilegeAdministrator();
        }

        private void updateReferencesToPrivilegeAdministrator() {
            // Only rows with a null privilege are filled, so existing assignments are left
            // unchanged, and UpdatedOn is set to the server time.
            var sql = $@"update x
set
	x.[{UserEntryPointPrivilege.Privilege}]=1,
	x.UpdatedOn=getdate()
from
	[{DatabaseTables.UserEntryPointPrivilege}] x
where
	x.[{UserEntryPointPrivilege.UserEntryPoint}]=19
	and x.[{UserEntryPointPrivilege.Privilege}] is null";
            Database.ExecuteNonQuery(sql);
        }

        private void updatePrivilegeAdministrator() {
            // The LIKE pattern matches any name beginning with Administrat, and every matching row
            // receives the same Loid.
            var sql = $@"update x
set
	x.Loid='E99C2F53-7F5D-4187-BABD-0C77CBE54D9E',
	x.[{Privilege.Name}]='Administrator',
	x.UpdatedOn=getdate()
from
	[{DatabaseTables.Privilege}] x
where
	x.[{Privilege.Name}] like 'Administrat%'";
            Database.ExecuteNonQuery(sql);
        }
    }
}
