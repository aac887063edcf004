/*
 * Concrete UserPrivilege, adding IUserPrivilege to UserPrivilegeBase, with no members of its own.
 */
namespace de.ixvivia.Progress.Objects.Objects
{
    public class UserPrivilege : UserPrivilegeBase, IUserPrivilege
    {
    }
}
