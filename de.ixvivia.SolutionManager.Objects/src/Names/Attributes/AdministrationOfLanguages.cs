/*
 * Holds fixed attribute name strings, each equal to its property name. Id, Loid, CreatedOn,
 * UpdatedOn and SortKey open every attribute class shown here.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class AdministrationOfLanguages
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Owner => "Owner";
        public static string Sprachen => "Sprachen";
    }
}
