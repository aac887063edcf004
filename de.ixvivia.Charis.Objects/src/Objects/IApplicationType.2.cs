/*
 * The only member is a callback that receives a name's previous and new value.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IApplicationType
{
    void NameChanged(string? previousValue, string? newValue);
}
