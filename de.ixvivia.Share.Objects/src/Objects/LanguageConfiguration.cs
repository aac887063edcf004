using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Spracheneinstellung
    /// </summary>
    public class LanguageConfiguration : LanguageConfigurationBase, ILanguageConfiguration
    {
        //===============public===============

    }
}
