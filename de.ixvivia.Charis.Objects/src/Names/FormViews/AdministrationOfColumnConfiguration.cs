/*
 * Supplies one literal title; editing the text changes what every caller receives.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfColumnConfiguration
    {
        public static string AdministratorAdministrationOfColumnConfiguration => "[Administrator] administration of column configuration";
    }
}
