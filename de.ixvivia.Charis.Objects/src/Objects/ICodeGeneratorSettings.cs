/*
 * Declares a change callback for the application projects flag and string-returning Init and
 * Generate actions.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface ICodeGeneratorSettings
    {
        void GenerateApplicationProjectsChanged(bool? previousValue, bool? newValue);

        string Init(IObjectAdministration admin);

        string Generate(IObjectAdministration admin);
    }
}
