/*
 * Fixed title string for the attribute type form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AttributeType
    {
        public static string AttributeType_ => "attribute type";
    }
}
