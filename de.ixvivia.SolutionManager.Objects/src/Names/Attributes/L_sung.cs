/*
 * Supplies one static string key per attribute name. Every property returns exactly its own name,
 * so Lösung.Icon yields "Icon". Renaming a member without changing its literal, or the reverse,
 * breaks that match.
 */
using System;

namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    /// <summary>
    /// The members are properties, not const fields, so their values cannot be used in switch case
    /// labels or attribute arguments.
    /// </summary>
    public static class Lösung
    {
        /// <summary>
        /// Id, Loid, CreatedOn, UpdatedOn and SortKey return the same strings as the like-named
        /// members of every other class in this namespace.
        /// </summary>
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string Namensraum { get { return "Namensraum"; } }
        public static string Name { get { return "Name"; } }
        public static string VollständigerName { get { return "VollständigerName"; } }
        public static string Verzeichnis { get { return "Verzeichnis"; } }
        /// <summary>
        /// Ordinal string comparison treats precomposed and decomposed umlauts as different. The ö
        /// here must therefore be encoded the same way as in the text being compared.
        /// </summary>
        public static string Lösungsdatei { get { return "Lösungsdatei"; } }
        public static string PfadZurLösungsdatei { get { return "PfadZurLösungsdatei"; } }
        public static string ModelldatenbankHost { get { return "ModelldatenbankHost"; } }
        public static string Modelldatenbankname { get { return "Modelldatenbankname"; } }
        public static string UserdatenbankHost { get { return "UserdatenbankHost"; } }
        public static string Userdatenbankname { get { return "Userdatenbankname"; } }
        public static string KundeAnzeige { get { return "KundeAnzeige"; } }
        public static string Icon { get { return "Icon"; } }
        public static string Modelldatenbank { get { return "Modelldatenbank"; } }
        public static string Userdatenbank { get { return "Userdatenbank"; } }
        public static string Lösungsname { get { return "Lösungsname"; } }
        public static string InformationFürName { get { return "InformationFürName"; } }
        /// <summary>
        /// ModellerStartenMöglich and EntwicklungslösungÖffnenMöglich return the same strings as
        /// the like-named members of VerwaltungVonLösungen.
        /// </summary>
        public static string ModellerStartenMöglich { get { return "ModellerStartenMöglich"; } }
        public static string EntwicklungslösungÖffnenMöglich { get { return "EntwicklungslösungÖffnenMöglich"; } }
        public static string UserdatenbankUmziehenMöglich { get { return "UserdatenbankUmziehenMöglich"; } }
        public static string ModelldatenbankUmziehenMöglich { get { return "ModelldatenbankUmziehenMöglich"; } }
        public static string VerwendeteLösungen { get { return "VerwendeteLösungen"; } }
        public static string Entitäten { get { return "Entitäten"; } }
        public static string Anwendungsbereitstellungen { get { return "Anwendungsbereitstellungen"; } }
        public static string Version { get { return "Version"; } }
        public static string CharisVersion { get { return "CharisVersion"; } }
        public static string DotNetVersion { get { return "DotNetVersion"; } }
        public static string Inaktiv { get { return "Inaktiv"; } }
        public static string Vordergrundfarbe { get { return "Vordergrundfarbe"; } }
        public static string Hintergrundfarbe { get { return "Hintergrundfarbe"; } }
        /// <summary>
        /// These two return the same strings as the members of ParameterFürCodeGenerieren.
        /// </summary>
        public static string SwiftModellGenerieren { get { return "SwiftModellGenerieren"; } }
        public static string ZielordnerFürSwiftModell { get { return "ZielordnerFürSwiftModell"; } }
        public static string OrganisationAnzeige { get { return "OrganisationAnzeige"; } }
        public static string ÜberwachteDienste { get { return "ÜberwachteDienste"; } }
    }
}
