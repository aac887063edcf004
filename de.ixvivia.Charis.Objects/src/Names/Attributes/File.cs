/*
 * Provides the attribute names for File as static strings equal to their property names.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// With both System.IO and this namespace imported, the bare name File is ambiguous and must be
    /// qualified.
    /// </summary>
    public static class File
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Name { get; } = "Name";
        public static string Extension { get; } = "Extension";
        public static string Size { get; } = "Size";
        public static string Fullname { get; } = "Fullname";
        public static string Content { get; } = "Content";
    }
}
