/*
 * Form view titles: the base text plus five sections, each "form view => " followed by a section
 * name. The member name joins both halves in PascalCase, hence FormViewFormViewViewBehaviors.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class FormView
    {
        public static string FormView_ => "form view";

        public static string FormViewFormViewDetails => "form view => form view details";

        public static string FormViewFormViewAdditionalDetails => "form view => form view additional details";

        public static string FormViewFormViewWidgets => "form view => form view widgets";

        public static string FormViewFormViewBehaviors => "form view => form view behaviors";

        public static string FormViewFormViewViewBehaviors => "form view => form view view behaviors";
    }
}
