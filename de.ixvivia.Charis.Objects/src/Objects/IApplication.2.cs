/*
 * One name-change callback sits beside two queries for enablement flags that can be null.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IApplication
{
    void NameChanged(string? previousValue, string? newValue);
    bool? GetWindowsIconFileEnabled();
    bool? GetPngImageFileEnabled();
}
