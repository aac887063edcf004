/*
 * Two change handlers, one for a string and one for a nullable integer.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IService {
    void NameChanged(string previousValue, string newValue);
    void WaitTimeInSecondsChanged(int? previousValue, int? newValue);
}
