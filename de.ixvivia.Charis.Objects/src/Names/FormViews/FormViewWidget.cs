/*
 * Section titles for the form view widget form, each built as "form view widget => " plus a
 * section name, with FormViewWidget_ as the bare title. Member names are the text in PascalCase,
 * and digits are kept, so "value properties option 1" becomes
 * FormViewWidgetValuePropertiesOption1.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class FormViewWidget
    {
        public static string FormViewWidget_ => "form view widget";

        /// <summary>
        /// Column 1 and column 2 differ only in the trailing digit; they are distinct literals, and
        /// any comparison against them must match the digit exactly.
        /// </summary>
        public static string FormViewWidgetColumn1 => "form view widget => column 1";

        public static string FormViewWidgetColumn2 => "form view widget => column 2";

        public static string FormViewWidgetCoreFeatures => "form view widget => core features";

        public static string FormViewWidgetBehaviors => "form view widget => behaviors";

        public static string FormViewWidgetViewBehaviors => "form view widget => view behaviors";

        public static string FormViewWidgetLocationAndSize => "form view widget => location and size";

        public static string FormViewWidgetValueProperties => "form view widget => value properties";

        public static string FormViewWidgetValuePropertiesOption1 => "form view widget => value properties option 1";

        public static string FormViewWidgetValuePropertiesOption2 => "form view widget => value properties option 2";

        public static string FormViewWidgetTableProperties => "form view widget => table properties";

        public static string FormViewWidgetEmbeddedFormProperties => "form view widget => embedded form properties";

        public static string FormViewWidgetCheckboxGroupProperties => "form view widget => checkbox group properties";

        public static string FormViewWidgetTimer => "form view widget => timer";

        public static string FormViewWidgetFont => "form view widget => font";
    }
}
