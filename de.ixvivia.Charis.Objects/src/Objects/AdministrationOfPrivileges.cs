/*
 * Adds no members; everything comes from AdministrationOfPrivilegesBase and its interface.
 */
namespace de.ixvivia.Charis.Objects.Objects
    {
    public  class AdministrationOfPrivileges : AdministrationOfPrivilegesBase, IAdministrationOfPrivileges
        {
        }
    }
