/*
 * Fixed title string; the trailing underscore avoids clashing with the class name.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfApplications
    {
        public static string AdministrationOfApplications_ => "administration of applications";
    }
}
