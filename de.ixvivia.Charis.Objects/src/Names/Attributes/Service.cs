// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for Service. WaitTimeInSeconds and InitialWaitTimeInSeconds are two
    /// separate names. The seconds unit appears only in their spelling, because this class holds
    /// names rather than values.
    /// </summary>
    public static class Service
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Name => "Name";
        public static string TechnicalName => "TechnicalName";
        public static string WaitTimeInSeconds => "WaitTimeInSeconds";
        public static string InitialWaitTimeInSeconds => "InitialWaitTimeInSeconds";
    }
}
