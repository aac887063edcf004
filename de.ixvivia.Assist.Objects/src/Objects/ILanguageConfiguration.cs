/*
 * Declares two separate language lists for a language configuration, one of allowed and one of
 * active languages.
 */
using System.Collections.Generic;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects {
  internal interface ILanguageConfiguration {
    IList<Language> GetAllowedLanguages ();
    IList<Language> GetActiveLanguages ();
  }
}
