/*
 * Holds constant attribute name strings, each the same as its property name, covering the shared
 * five and fourteen further names.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Datenbankzugangsdaten
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        /// <summary>
        /// Both Lösung-suffixed literals contain ö and must be matched with that exact character.
        /// </summary>
        public static string ModelldatenbankLösung => "ModelldatenbankLösung";
        public static string UserdatenbankLösung => "UserdatenbankLösung";
        public static string Umzugsquelle => "Umzugsquelle";
        public static string Umzugsziel => "Umzugsziel";
        public static string ModellInKonfigurationSolutionManager => "ModellInKonfigurationSolutionManager";
        public static string UserInModellInKonfigurationSolutionManager => "UserInModellInKonfigurationSolutionManager";
        public static string Servername => "Servername";
        public static string Instanzname => "Instanzname";
        public static string IntegrierteSicherheit => "IntegrierteSicherheit";
        public static string AuthentifizierungErforderlich => "AuthentifizierungErforderlich";
        public static string Benutzername => "Benutzername";
        public static string Passwort => "Passwort";
        public static string Datenbankname => "Datenbankname";
        /// <summary>
        /// Datenbank and Datenbankname are separate strings. Inside this class, the name Datenbank
        /// refers to this property and hides the Datenbank attribute class.
        /// </summary>
        public static string Datenbank => "Datenbank";
    }
}
