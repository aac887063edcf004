/*
 * Privileges get five commands (open, create, delete, move up and move down); each takes an
 * IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfPrivileges
{
    string OpenPrivilege(IObjectAdministration admin);
    string CreatePrivilege(IObjectAdministration admin);
    string DeletePrivilege(IObjectAdministration admin);
    string MoveUpPrivilege(IObjectAdministration admin);
    string MoveDownPrivilege(IObjectAdministration admin);
}
