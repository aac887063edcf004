/*
 * Holds the attribute names for ApplicationTypeReference, each string identical to its property
 * name. It shares the five leading names used by the other classes in this namespace.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class ApplicationTypeReference
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string CodeGeneratorSettingsOwner { get; } = "CodeGeneratorSettingsOwner";
        /// <summary>
        /// Within this class the simple name ApplicationType resolves to this property rather than
        /// the sibling class, so that class must be qualified here.
        /// </summary>
        public static string ApplicationType { get; } = "ApplicationType";
    }
}
