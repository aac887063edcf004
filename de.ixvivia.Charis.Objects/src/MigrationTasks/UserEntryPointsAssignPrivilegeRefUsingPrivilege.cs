/*
 * Fills PrivilegeRef on each user entry point privilege that has a Privilege but no PrivilegeRef
 * yet, using AssignPrivilegeRefByPrivilege, and writes back only those rows.
 */
using System;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class UserEntryPointsAssignPrivilegeRefUsingPrivilege : IMigrationTask
    {
        public void Run()
        {
            // Any exception ends the loop silently, leaving later entries unassigned while earlier
            // ones stay saved.
            try
            {
                assignPrivilegeRefUsingPrivilege();
            }
            catch (Exception)
            {
                // ignore
            }
        }

        private void assignPrivilegeRefUsingPrivilege()
        {
            var userEntryPointPrivileges = UserEntryPointPrivilege.AllObjects();
            if (userEntryPointPrivileges == null) return;
            foreach (var userEntryPointPrivilege in userEntryPointPrivileges)
            {
                // Rows that already have a PrivilegeRef or have no Privilege are left alone, so a
                // rerun changes only rows still lacking the reference.
                if (userEntryPointPrivilege.Privilege!=null && userEntryPointPrivilege.PrivilegeRef == null)
                {
                    userEntryPointPrivilege.AssignPrivilegeRefByPrivilege();
                    userEntryPointPrivilege.WriteToDatabase();
                }
            }
        }
    }
}
