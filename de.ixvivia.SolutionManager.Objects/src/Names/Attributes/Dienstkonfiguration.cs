/*
 * Returns constant attribute name strings identical to their property names, fixed at compile time
 * as literals.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Dienstkonfiguration
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Anzeige => "Anzeige";
        public static string Lösung => "Lösung";
        public static string ApplicationKey => "ApplicationKey";
        public static string Name => "Name";
        public static string Verwendungszweck => "Verwendungszweck";
        public static string Server => "Server";
        /// <summary>
        /// IpAdresse and Hostname are independent strings; neither value is derived from the other.
        /// </summary>
        public static string IpAdresse => "IpAdresse";
        public static string Hostname => "Hostname";
    }
}
