/*
 * Two change handlers, each taking the previous and the new value.
 */
namespace de.ixvivia.Charis.Objects.Objects;

internal interface IWidgetType {
    void AttributeTypeChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void NameChanged(string previousValue, string newValue);
}
