/*
 * Holds the lower-case label of the widget type form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class WidgetType
{
    public static string WidgetType_ => "widget type";
}
