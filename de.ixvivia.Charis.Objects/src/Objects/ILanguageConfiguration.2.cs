/*
 * Two argument-free queries each return a list of Language.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface ILanguageConfiguration
{
    IList<Language> GetAllowedLanguages();
    IList<Language> GetActiveLanguages();
}
