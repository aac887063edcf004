/*
 * Returns constant attribute name strings, each a literal equal to its property name.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class KonfigurationSolutionManager
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string StandardIcon => "StandardIcon";
        public static string EigeneOrganisation => "EigeneOrganisation";
        /// <summary>
        /// The two Standardwerte literals differ only in their last word, and both contain ü.
        /// </summary>
        public static string StandardwerteFürModelldatenbanken => "StandardwerteFürModelldatenbanken";
        public static string StandardwerteFürBenutzerdatenbanken => "StandardwerteFürBenutzerdatenbanken";
    }
}
