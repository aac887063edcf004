/*
 * Names the form view widget form and its parts, each label being form view widget, then =>, then
 * the part, as in form view widget => location and size. The parts cover two layout columns, core
 * features, behaviors, view behaviors, value properties with two numbered options, and properties
 * for tables, embedded forms and checkbox groups, plus timer and font.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class FormViewWidget
{
    public static string FormViewWidget_ => "form view widget";
    public static string FormViewWidgetColumn1 => "form view widget => column 1";
    public static string FormViewWidgetColumn2 => "form view widget => column 2";
    public static string FormViewWidgetCoreFeatures => "form view widget => core features";
    public static string FormViewWidgetBehaviors => "form view widget => behaviors";
    public static string FormViewWidgetViewBehaviors => "form view widget => view behaviors";
    public static string FormViewWidgetLocationAndSize => "form view widget => location and size";
    public static string FormViewWidgetValueProperties => "form view widget => value properties";
    /// <summary>
    /// The two option labels differ only in their trailing number, 1 or 2.
    /// </summary>
    public static string FormViewWidgetValuePropertiesOption1 => "form view widget => value properties option 1";
    public static string FormViewWidgetValuePropertiesOption2 => "form view widget => value properties option 2";
    public static string FormViewWidgetTableProperties => "form view widget => table properties";
    public static string FormViewWidgetEmbeddedFormProperties => "form view widget => embedded form properties";
    public static string FormViewWidgetCheckboxGroupProperties => "form view widget => checkbox group properties";
    public static string FormViewWidgetTimer => "form view widget => timer";
    public static string FormViewWidgetFont => "form view widget => font";
}
