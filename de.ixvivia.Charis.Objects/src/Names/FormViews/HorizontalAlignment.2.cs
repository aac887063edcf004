/*
 * Holds the lower-case label of the horizontal alignment form view.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class HorizontalAlignment
{
    public static string HorizontalAlignment_ => "horizontal alignment";
}
