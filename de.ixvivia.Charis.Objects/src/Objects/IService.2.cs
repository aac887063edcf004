/*
 * Change callbacks cover the name and a nullable integer wait time.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IService
{
    void NameChanged(string? previousValue, string? newValue);
    void WaitTimeInSecondsChanged(int? previousValue, int? newValue);
}
