/*
 * Resolves PrivilegeRef by looking up the privilege object that has the same Loid as Privilege, or
 * clears it when Privilege is null; nothing else is added to the base class.
 */
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.Objects;

// ReSharper disable once RedundantExtendsListEntry
public class UserPrivilege : UserPrivilegeBase, IUserPrivilege
{
    public void AssignPrivilegeRefByPrivilege()
    {
        PrivilegeRef = Privilege == null
                           ? default
                           : PrivilegeBase.ObjectByLoid(Privilege.Loid);
    }
    //------------------------------------------------------------------------------

    #region IUserPrivilege

    #endregion
    //------------------------------------------------------------------------------
}
