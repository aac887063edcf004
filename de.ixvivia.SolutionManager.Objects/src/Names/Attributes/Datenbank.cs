/*
 * Provides constant attribute name strings equal to their property names, with the five shared
 * ones first.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Datenbank
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Organisation => "Organisation";
        /// <summary>
        /// The literal contains the umlaut ö, so string comparisons must use that exact character.
        /// </summary>
        public static string Lösung => "Lösung";
        public static string Verwendungszweck => "Verwendungszweck";
        public static string ApplicationKey => "ApplicationKey";
        public static string TeamPasswort => "TeamPasswort";
        public static string Zugangsdaten => "Zugangsdaten";
    }
}
