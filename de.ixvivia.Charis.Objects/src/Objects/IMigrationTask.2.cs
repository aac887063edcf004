/*
 * Two change callbacks with string values cover the name and the technical name.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IMigrationTask
{
    void NameChanged(string? previousValue, string? newValue);
    void TechnicalNameChanged(string? previousValue, string? newValue);
}
