/*
 * Names the attributes of CodeGeneratorSettings as static strings, each identical to its property
 * name. Owner follows the five common names, as in the Administration classes, and the remaining
 * names are specific to this class.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class CodeGeneratorSettings
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Owner { get; } = "Owner";
        public static string ValidateModel { get; } = "ValidateModel";
        public static string AssureObjectsProjectIsPublished { get; } = "AssureObjectsProjectIsPublished";
        public static string ReGenerateAllEntities { get; } = "ReGenerateAllEntities";
        public static string IncrementVersion { get; } = "IncrementVersion";
        public static string UpdatePackageReferences { get; } = "UpdatePackageReferences";
        public static string GenerateApplicationProjects { get; } = "GenerateApplicationProjects";
        /// <summary>
        /// ApplicationTypes ends in s, so it does not clash with the sibling ApplicationType class.
        /// That class can be used unqualified inside this one.
        /// </summary>
        public static string ApplicationTypes { get; } = "ApplicationTypes";
        public static string GenerateServiceProjects { get; } = "GenerateServiceProjects";
        public static string GenerateDatabaseFile { get; } = "GenerateDatabaseFile";
        public static string GenerateDatabaseBackup { get; } = "GenerateDatabaseBackup";
        public static string TargetFolder { get; } = "TargetFolder";
    }
}
