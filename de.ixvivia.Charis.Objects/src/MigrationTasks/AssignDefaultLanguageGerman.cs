/*
 * Makes German the base language of the language configuration when no base language is set yet,
 * first adding a German language reference if the configuration has none.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using System.Linq;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssignDefaultLanguageGerman : IMigrationTask
    {
        public void Run()
		{
			var languageConfiguration = Object.AssureObject<LanguageConfiguration>();

			if (languageConfiguration == null)
				return;

			// An existing base language is kept as it is, whichever language it is.
			if (languageConfiguration.BaseLanguage != null)
				return;

			// A null Languages list counts as lacking German, so a reference is created.
			if (languageConfiguration.Languages == null || !languageConfiguration.Languages.Any(x => Equals(x.Language, LanguageBase.German)))
            {
				// The new reference is a composition of the configuration, linked through its
				// LanguageConfiguration attribute.
				var languageReference = languageConfiguration.NewComposition<LanguageReference>(Attributes.LanguageReference.LanguageConfiguration);

				languageReference.Language = LanguageBase.German;
				languageReference.WriteToDatabase(true);
			}

			languageConfiguration.BaseLanguage = LanguageBase.German;
			languageConfiguration.WriteToDatabase(true);
		}
    }
}
