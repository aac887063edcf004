namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Represents a privilege administration object.
/// </summary>
public class AdministrationOfPrivileges : AdministrationOfPrivilegesBase, IAdministrationOfPrivileges
{

}
