/*
 * Holds the lower-case label of the attribute type form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AttributeType
{
    public static string AttributeType_ => "attribute type";
}
