/*
 * Fixed lowercase title for the horizontal alignment form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class HorizontalAlignment
    {
        public static string HorizontalAlignment_ => "horizontal alignment";
    }
}
