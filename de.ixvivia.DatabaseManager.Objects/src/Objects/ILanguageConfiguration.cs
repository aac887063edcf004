/*
 * Internal contract returning two separate Language lists, one allowed and one active.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface ILanguageConfiguration
{
    IList<Language> GetAllowedLanguages();
    IList<Language> GetActiveLanguages();
}
