// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for UserEntryPoint, each returning its own name as a literal.
    /// </summary>
    public static class UserEntryPoint
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Entity => "Entity";
        public static string EntityFormViews => "EntityFormViews";
        public static string FormView => "FormView";
        public static string Name => "Name";
        public static string Name_de => "Name_de";
        /// <summary>
        /// DoNotUseNameInTitle is a single name with a negative sense, and its literal matches the
        /// property exactly.
        /// </summary>
        public static string DoNotUseNameInTitle => "DoNotUseNameInTitle";
        public static string Comment => "Comment";
        /// <summary>
        /// ImageName, ImageIndex and Image are three separate names, as are QuantityAttribute,
        /// QuantityCalculationOngoing and Quantity. Changing any literal changes which attribute a
        /// lookup by technical name finds.
        /// </summary>
        public static string ImageName => "ImageName";
        public static string ImageIndex => "ImageIndex";
        public static string Image => "Image";
        public static string ModelData => "ModelData";
        public static string Hidden => "Hidden";
        public static string GrantingPrivileges => "GrantingPrivileges";
        public static string IntegerAttributes => "IntegerAttributes";
        public static string QuantityAttribute => "QuantityAttribute";
        public static string QuantityCalculationOngoing => "QuantityCalculationOngoing";
        public static string Quantity => "Quantity";
        public static string AutoStart => "AutoStart";
    }
}
