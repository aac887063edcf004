/*
 * Declares operations for the languages list that open, create, delete or reorder a language, each
 * receiving the object administration and returning a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAdministrationOfLanguages
    {
        string OpenLanguageFromLanguages(IObjectAdministration admin, Language targetObject);

        string CreateLanguageInLanguages(IObjectAdministration admin);

        string DeleteLanguageFromLanguages(IObjectAdministration admin, Language targetObject);

        string MoveUpLanguageFromLanguages(IObjectAdministration admin, Language targetObject);

        string MoveDownLanguageFromLanguages(IObjectAdministration admin, Language targetObject);
    }
}
