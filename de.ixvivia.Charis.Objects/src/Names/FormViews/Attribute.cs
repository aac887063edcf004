/*
 * Titles for the attribute form: Attribute_ is the base text, and every other member prefixes its
 * section with "attribute => ".
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    /// <summary>
    /// Within this namespace the simple name Attribute means this class, not System.Attribute.
    /// </summary>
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
}
