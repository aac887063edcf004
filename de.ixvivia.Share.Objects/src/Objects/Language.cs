using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Sprache
    /// </summary>
    public class Language : LanguageBase, ILanguage
    {
        //===============public===============

    }
}
