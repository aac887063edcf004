namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// UserPrivilege has no change hooks, value methods or commands of its own.
/// </summary>
interface IUserPrivilege
{
}
