/*
 * One title string; the underscore is needed because the member cannot be named
 * AdministrationOfServices.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfServices
    {
        public static string AdministrationOfServices_ => "administration of services";
    }
}
