/*
 * Two change handlers, each taking a previous and a new string value.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IMigrationTask {
    void NameChanged(string previousValue, string newValue);
    void TechnicalNameChanged(string previousValue, string newValue);
}
