/*
 * Declares the operations on privileges: open, delete or reorder a given privilege or create one,
 * each with the object administration and a string result.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfPrivileges
    {
        string OpenPrivilege(IObjectAdministration admin, Privilege targetObject);

        string CreatePrivilege(IObjectAdministration admin);

        string DeletePrivilege(IObjectAdministration admin, Privilege targetObject);

        string MoveUpPrivilege(IObjectAdministration admin, Privilege targetObject);

        string MoveDownPrivilege(IObjectAdministration admin, Privilege targetObject);
    }
}
