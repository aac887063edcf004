/*
 * User-to-privilege entity; all of its behaviour comes from UserPrivilegeBase.
 */
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Share.Objects.Objects
{
    public class UserPrivilege: UserPrivilegeBase, IUserPrivilege
    {
    }
}
