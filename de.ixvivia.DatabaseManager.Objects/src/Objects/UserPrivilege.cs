
/*
 * Adds nothing of its own; all behaviour comes from UserPrivilegeBase.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public class UserPrivilege : UserPrivilegeBase, IUserPrivilege
    {
    }
}
