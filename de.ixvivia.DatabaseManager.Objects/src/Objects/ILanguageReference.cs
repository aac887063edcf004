namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// LanguageReference has no change hooks, value methods or commands of its own.
/// </summary>
interface ILanguageReference
{
}
