/*
 * Names the attribute form view and its parts; each part label is the parent label, the text
 * space, =>, space, then the part name, as in attribute => column 1.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class Attribute
{
    public static string Attribute_ => "attribute";
    public static string AttributeCoreFeatures => "attribute => core features";
    public static string AttributeReferenceDetails => "attribute => reference details";
    public static string AttributeAdditionalFeatures => "attribute => additional features";
    public static string AttributeAdvancedFeatures => "attribute => advanced features";
    public static string AttributeColumn1 => "attribute => column 1";
    public static string AttributeColumn2 => "attribute => column 2";
}
