/*
 * Returns the single literal title "behavior".
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class Behavior
    {
        public static string Behavior_ => "behavior";
    }
}
