/*
 * Touches the entity administration for this object's database settings after the base follow-up
 * tasks of a saved privilege link have run.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Forms;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Modules.Tasking;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;


namespace de.ixvivia.Charis.Objects.Objects
{
    public class UserEntryPointPrivilege : UserEntryPointPrivilegeBase, IUserEntryPointPrivilege
    {

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }
    }
}
