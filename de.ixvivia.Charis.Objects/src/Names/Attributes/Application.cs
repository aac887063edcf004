/*
 * Supplies the attribute names for Application as static strings. Each string matches its property
 * name exactly, including case, so any case-sensitive lookup must use the text as written.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class Application
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Name { get; } = "Name";
        public static string TechnicalName { get; } = "TechnicalName";
        public static string Type { get; } = "Type";
        public static string WindowsIconFile { get; } = "WindowsIconFile";
        public static string PngImageFile { get; } = "PngImageFile";
        /// <summary>
        /// WindowsIconFileEnabled and PngImageFileEnabled are keys in their own right, not built by
        /// appending text to WindowsIconFile or PngImageFile. Renaming one of a pair leaves the
        /// other unchanged.
        /// </summary>
        public static string WindowsIconFileEnabled { get; } = "WindowsIconFileEnabled";
        public static string PngImageFileEnabled { get; } = "PngImageFileEnabled";
        /// <summary>
        /// AccentColor1Css and AccentColor2Css differ only in the digit, so choosing the wrong one
        /// still compiles; only the property picked decides the key.
        /// </summary>
        public static string AccentColor1Css { get; } = "AccentColor1Css";
        public static string AccentColor2Css { get; } = "AccentColor2Css";
        public static string OnlySelectedUserEntryPoints { get; } = "OnlySelectedUserEntryPoints";
        public static string UserEntryPointsEnabled { get; } = "UserEntryPointsEnabled";
        public static string AllowedUserEntryPoints { get; } = "AllowedUserEntryPoints";
        public static string UserEntryPoints { get; } = "UserEntryPoints";
    }
}
