/*
 * Returns constant attribute name strings equal to their property names. IsoCode and IsoCodeSuffix
 * are separate values, and the second starts with the first.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Language
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Name => "Name";
        public static string IsoCode => "IsoCode";
        public static string IsoCodeSuffix => "IsoCodeSuffix";
    }
}
