// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for Language, each returning its own name as a string. IsoCode and
    /// IsoCodeSuffix are two independent names, and neither is derived from the other.
    /// </summary>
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
