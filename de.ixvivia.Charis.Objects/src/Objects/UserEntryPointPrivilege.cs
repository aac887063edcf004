/*
 * Links an entry point to a privilege. AssignPrivilegeRefByPrivilege resolves PrivilegeRef by the
 * Loid of Privilege, and saving refreshes the entry point's form view before touching the entity
 * administration.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class UserEntryPointPrivilege : UserEntryPointPrivilegeBase, IUserEntryPointPrivilege
{
    public void AssignPrivilegeRefByPrivilege()
    {
        // A null Privilege clears PrivilegeRef.
        PrivilegeRef = Privilege == null
                           ? default
                           : PrivilegeBase.ObjectByLoid(Privilege.Loid);
    }
    //------------------------------------------------------------------------------

    #region IUserEntryPointPrivilege

    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();
        UserEntryPoint?.FormView?.Update();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    #endregion
    //------------------------------------------------------------------------------
}
