/*
 * Declares a name change callback plus open, create, delete and reorder operations for widget
 * types, each getting the object administration and returning a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Interfaces;

    internal interface IAttributeType
    {
        void NameChanged(string previousValue, string newValue);

        string OpenWidgetType(IObjectAdministration admin, WidgetType targetObject);

        string CreateWidgetType(IObjectAdministration admin);

        string DeleteWidgetType(IObjectAdministration admin, WidgetType targetObject);

        string MoveUpWidgetType(IObjectAdministration admin, WidgetType targetObject);

        string MoveDownWidgetType(IObjectAdministration admin, WidgetType targetObject);
    }
}
