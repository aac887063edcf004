namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// Privilege has no change hooks, value methods or commands of its own.
/// </summary>
interface IPrivilege
{
}
