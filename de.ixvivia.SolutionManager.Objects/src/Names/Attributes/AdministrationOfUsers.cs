/*
 * Provides constant attribute name strings that match their property names. Beyond the common Id,
 * Loid, CreatedOn, UpdatedOn and SortKey, it adds three more.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class AdministrationOfUsers
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Owner => "Owner";
        public static string Suchbegriff => "Suchbegriff";
        public static string Anzeige => "Anzeige";
        public static string Benutzer => "Benutzer";
    }
}
