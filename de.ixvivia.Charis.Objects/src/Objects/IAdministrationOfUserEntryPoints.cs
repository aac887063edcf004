/*
 * Declares open, create, delete and reorder operations for user entry points, plus export and
 * import of their language specific strings; every operation takes the object administration and
 * returns a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;
#pragma warning disable CS8019 // there is something wrong with needs.cs (=> IDE0005 did not help)
#pragma warning restore CS8019

    internal interface IAdministrationOfUserEntryPoints
    {
        string OpenUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject);

        string CreateUserEntryPoint(IObjectAdministration admin);

        string DeleteUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject);

        string MoveUpUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject);

        string MoveDownUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject);

        string ExportLanguageSpecificStrings(IObjectAdministration admin);

        /// <summary>
        /// Import takes a ParameterForFile, while export needs only the administration.
        /// </summary>
        string ImportLanguageSpecificStrings(IObjectAdministration admin, ParameterForFile parameter);
    }
}
