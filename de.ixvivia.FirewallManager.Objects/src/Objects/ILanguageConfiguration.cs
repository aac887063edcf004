/*
 * Declares two getters returning lists of Language objects: the allowed languages and the active
 * languages.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System.Collections.Generic;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface ILanguageConfiguration
{
    IList<Language> GetAllowedLanguages();
    IList<Language> GetActiveLanguages();
}
