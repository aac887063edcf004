/*
 * Supplies the attribute name strings for this record as read-only properties. Each literal
 * matches its property name exactly. Because the values are literals rather than nameof, renaming
 * a property does not change the string it returns.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Anwendungsbereitstellung
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        /// <summary>
        /// The literal keeps the umlaut ö, so any lookup compared against it must use that same
        /// character, not an "oe" spelling.
        /// </summary>
        public static string Lösung => "Lösung";
        /// <summary>
        /// Singular and plural pairs such as Organisation and ErlaubteOrganisationen, or Server and
        /// ErlaubteServer, are separate strings; neither is derived from the other.
        /// </summary>
        public static string ErlaubteOrganisationen => "ErlaubteOrganisationen";
        public static string Organisation => "Organisation";
        public static string ErlaubteServer => "ErlaubteServer";
        public static string Server => "Server";
        public static string Anwendungstyp => "Anwendungstyp";
        public static string IstWebAnwendung => "IstWebAnwendung";
        public static string IstWindowsService => "IstWindowsService";
        public static string Anzeige => "Anzeige";
        public static string Projektordner => "Projektordner";
        public static string Projektpfad => "Projektpfad";
        public static string GitDevZweig => "GitDevZweig";
        public static string GitZweig => "GitZweig";
        public static string Anwendungspaketteile => "Anwendungspaketteile";
        public static string AnwendungspaketErstelltAm => "AnwendungspaketErstelltAm";
        public static string AnwendungspaketInstalliertAm => "AnwendungspaketInstalliertAm";
        public static string NameDesAnwendungspools => "NameDesAnwendungspools";
        public static string NameDesWindowsService => "NameDesWindowsService";
        public static string PfadDerAnwendung => "PfadDerAnwendung";
    }
}
