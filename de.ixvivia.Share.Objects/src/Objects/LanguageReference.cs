using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Systembezeichnungsreferenz
    /// </summary>
    public class LanguageReference : LanguageReferenceBase, ILanguageReference
    {
        //===============public===============

    }
}
