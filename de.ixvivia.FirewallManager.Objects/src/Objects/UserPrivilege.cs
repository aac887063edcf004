/*
 * Concrete UserPrivilege type: all state and behaviour come from UserPrivilegeBase, whose static
 * helpers create and return instances of this class.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
  /// <summary>Beschreibt, welche Berechtigungen ein Benutzer hat.</summary>
  public class UserPrivilege : UserPrivilegeBase, IUserPrivilege
  {
    public UserPrivilege() : base()
    {
    }
  }
}
