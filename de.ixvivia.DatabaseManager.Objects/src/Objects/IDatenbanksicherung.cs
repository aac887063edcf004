namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// Datenbanksicherung has no change hooks, value methods or commands of its own.
/// </summary>
interface IDatenbanksicherung
{
}
