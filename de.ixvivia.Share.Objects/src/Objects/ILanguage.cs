/*
 * Internal contract for a language, with one method that returns an ISO code suffix string.
 */
namespace de.ixvivia.Share.Objects.Objects;

internal interface ILanguage
{
   string GetIsoCodeSuffix();
}
