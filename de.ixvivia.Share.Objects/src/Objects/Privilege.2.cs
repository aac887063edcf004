/*
 * Privilege entity; all of its behaviour comes from PrivilegeBase.
 */
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Share.Objects.Objects
{
    public class Privilege: PrivilegeBase, IPrivilege
    {
    }
}
