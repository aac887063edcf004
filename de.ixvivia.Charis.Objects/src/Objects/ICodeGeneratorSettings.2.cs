/*
 * Init and Generate each take an IObjectAdministration and return a string.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface ICodeGeneratorSettings
{
    string Init(IObjectAdministration admin);
    string Generate(IObjectAdministration admin);
}
