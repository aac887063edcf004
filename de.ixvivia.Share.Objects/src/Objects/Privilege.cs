/*
 * Declares Privilege as a PrivilegeBase implementing IPrivilege, with no members of its own, so
 * all behaviour comes from the base.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Interfaces.Attributes;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Tools.Dynamics;
using de.ixvivia.Charis.Tools.RoutedEvents;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    public class Privilege : PrivilegeBase, IPrivilege
    {
    }
}
