/*
 * Declares the user privilege class, which has only inherited members.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    public class UserPrivilege : UserPrivilegeBase, IUserPrivilege
    {
    }
}
