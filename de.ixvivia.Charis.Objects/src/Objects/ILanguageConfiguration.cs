/*
 * Returns allowed and active Language lists, with no relation between them stated here.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface ILanguageConfiguration {
    IList<Language> GetAllowedLanguages();
    IList<Language> GetActiveLanguages();
}
