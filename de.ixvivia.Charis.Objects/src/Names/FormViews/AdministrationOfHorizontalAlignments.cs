/*
 * Literal title with the "[Administrator]" prefix, which the member name reflects as
 * Administrator.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfHorizontalAlignments
    {
        public static string AdministratorAdministrationOfHorizontalAlignments => "[Administrator] administration of horizontal alignments";
    }
}
