/*
 * Fills PrivilegeRef for each user privilege that has a Privilege but no PrivilegeRef yet, saving
 * each one as it goes.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;
using System;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssignPrivilegeRefUsingPrivilege : IMigrationTask
    {
        public void Run()
        {
            // Any exception ends the task silently; privileges saved before the failure stay
            // saved.
            try
            {
                assignPrivilegeRefUsingPrivilege();
            }
            catch (Exception)
            {
				return;
            }
        }

        private void assignPrivilegeRefUsingPrivilege()
        {
	        var usersPrivileges = UserPrivilege.AllObjects();

	        if (usersPrivileges == null)
		        return;

	        foreach (var userPrivilege in usersPrivileges)
	        {
				// Rows lacking a Privilege cannot be mapped, and rows already holding a
				// PrivilegeRef are kept.
				if (userPrivilege.Privilege == null || userPrivilege.PrivilegeRef != null)
					continue;

				userPrivilege.AssignPrivilegeRefByPrivilege();
				userPrivilege.WriteToDatabase(true);
	        }
        }
    }
}
