/*
 * Three change callbacks each take string values, including the size, which is passed as a string
 * rather than a number.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IFile
{
    void NameChanged(string? previousValue, string? newValue);
    void ExtensionChanged(string? previousValue, string? newValue);
    void SizeChanged(string? previousValue, string? newValue);
}
