namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// Zeitdauer has no change hooks, value methods or commands of its own.
/// </summary>
interface IZeitdauer
{
}
