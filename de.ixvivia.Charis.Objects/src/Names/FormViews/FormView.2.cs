/*
 * Names the form view form and its five parts, each labelled form view => part; the part names
 * repeat form view, as in form view => form view details.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class FormView
{
    public static string FormView_ => "form view";
    public static string FormViewFormViewDetails => "form view => form view details";
    public static string FormViewFormViewAdditionalDetails => "form view => form view additional details";
    public static string FormViewFormViewWidgets => "form view => form view widgets";
    public static string FormViewFormViewBehaviors => "form view => form view behaviors";
    public static string FormViewFormViewViewBehaviors => "form view => form view view behaviors";
}
