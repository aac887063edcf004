/*
 * One lowercase title literal for the privilege form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class Privilege
    {
        public static string Privilege_ => "privilege";
    }
}
