/*
 * Internal contract with a single string getter, GetIsoCodeSuffix.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface ILanguage
{
    string GetIsoCodeSuffix();
}
