/*
 * Requires one method that returns a suffix string, with no format fixed here.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface ILanguage {
    string GetIsoCodeSuffix();
}
