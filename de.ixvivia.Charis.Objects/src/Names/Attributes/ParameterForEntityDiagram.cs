// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for ParameterForEntityDiagram: the five shared names plus five
    /// names that all start with Show. Each is returned as a literal equal to its property name, so
    /// the strings stay exact-case matches for attribute lookups.
    /// </summary>
    public static class ParameterForEntityDiagram
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string ShowAdministrationEntities => "ShowAdministrationEntities";
        public static string ShowParameterEntities => "ShowParameterEntities";
        public static string ShowAllReferences => "ShowAllReferences";
        public static string ShowSelfReferences => "ShowSelfReferences";
        public static string ShowNetworkOfTheSelectedEntityOnly => "ShowNetworkOfTheSelectedEntityOnly";
    }
}
