// ReSharper disable once CheckNamespace

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Gibt an, ob der Benutzer die Berechtigung für das verknüpfte Privilegium besitzt.
/// </summary>
public class UserPrivilege : UserPrivilegeBase, IUserPrivilege
{
}
