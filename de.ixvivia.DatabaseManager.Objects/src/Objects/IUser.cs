namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// User has no change hooks, value methods or commands of its own.
/// </summary>
interface IUser
{
}
