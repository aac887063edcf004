/*
 * User entry points get seven string-returning commands, each taking an IObjectAdministration.
 * Besides open, create, delete and reordering, there are export and import of language-specific
 * strings, and the import additionally takes a ParameterForFile.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfUserEntryPoints
{
    string OpenUserEntryPoint(IObjectAdministration admin);
    string CreateUserEntryPoint(IObjectAdministration admin);
    string DeleteUserEntryPoint(IObjectAdministration admin);
    string MoveUpUserEntryPoint(IObjectAdministration admin);
    string MoveDownUserEntryPoint(IObjectAdministration admin);
    string ExportLanguageSpecificStrings(IObjectAdministration admin);
    string ImportLanguageSpecificStrings(IObjectAdministration admin, ParameterForFile parameter);
}
