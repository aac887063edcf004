/*
 * Languages get five operations (open, create, delete, move up and move down); each accepts an
 * IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfLanguages
{
    string OpenLanguageFromLanguages(IObjectAdministration admin);
    string CreateLanguageInLanguages(IObjectAdministration admin);
    string DeleteLanguageFromLanguages(IObjectAdministration admin);
    string MoveUpLanguageFromLanguages(IObjectAdministration admin);
    string MoveDownLanguageFromLanguages(IObjectAdministration admin);
}
