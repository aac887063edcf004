/*
 * One argument-free query returns the ISO code suffix as a string.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface ILanguage
{
    string GetIsoCodeSuffix();
}
