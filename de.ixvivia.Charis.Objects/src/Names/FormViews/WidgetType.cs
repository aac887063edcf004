/*
 * Returns the fixed lowercase title "widget type".
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class WidgetType
    {
        public static string WidgetType_ => "widget type";
    }
}
