/*
 * Contract for language configuration returning the allowed and the active language lists.
 */
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface ILanguageConfiguration
	{
		IList<Language> GetAllowedLanguages();

		IList<Language> GetActiveLanguages();
	}
}
