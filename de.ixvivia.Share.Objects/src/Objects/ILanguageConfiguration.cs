/*
 * Internal contract for language settings that returns two Language lists, allowed and active.
 */
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects;

internal interface ILanguageConfiguration
{
   IList<Language> GetAllowedLanguages();
   IList<Language> GetActiveLanguages();
}
