/*
 * A name-change callback is combined with five string-returning widget type commands (open,
 * create, delete, move up and move down), each taking an IObjectAdministration.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAttributeType
{
    void NameChanged(string? previousValue, string? newValue);
    string OpenWidgetType(IObjectAdministration admin);
    string CreateWidgetType(IObjectAdministration admin);
    string DeleteWidgetType(IObjectAdministration admin);
    string MoveUpWidgetType(IObjectAdministration admin);
    string MoveDownWidgetType(IObjectAdministration admin);
}
