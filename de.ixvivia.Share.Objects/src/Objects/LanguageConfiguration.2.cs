/*
 * Concrete language configuration type that takes all its behaviour from LanguageConfigurationBase
 * and adds ILanguageConfiguration and a public parameterless constructor.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.GenericObjects;

namespace de.ixvivia.Share.Objects.Objects
{
    public class LanguageConfiguration : LanguageConfigurationBase, ILanguageConfiguration
    {
        public LanguageConfiguration()
        {
        }
    }
}
