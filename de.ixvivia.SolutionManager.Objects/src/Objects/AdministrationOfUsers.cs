namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Represents a user administration object.
/// </summary>
public class AdministrationOfUsers: AdministrationOfUsersBase, IAdministrationOfUsers
{

}
