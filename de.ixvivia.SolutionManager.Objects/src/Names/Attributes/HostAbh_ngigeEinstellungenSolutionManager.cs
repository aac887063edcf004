/*
 * Holds constant attribute name strings equal to their property names. Several contain ä, ö or ü,
 * so code matching them must keep those characters rather than transliterate them.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class HostAbhängigeEinstellungenSolutionManager
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string PersönlicheEinstellungenSolutionManager => "PersönlicheEinstellungenSolutionManager";
        public static string Hostname => "Hostname";
        public static string StammverzeichnisFürLösungen => "StammverzeichnisFürLösungen";
    }
}
