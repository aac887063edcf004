/*
 * Constant administrator title whose member name mirrors the text in PascalCase.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class AdministrationOfSortingDirections
    {
        public static string AdministratorAdministrationOfSortingDirections => "[Administrator] administration of sorting directions";
    }
}
