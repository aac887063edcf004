/*
 * Supplies one string key per attribute name. Each property returns its own name, so
 * Lösungsverweis.Organisation yields "Organisation", the same string as Lösung.Organisation and
 * Server.Organisation.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Lösungsverweis
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// VerweisendeLösung and VerwieseneLösung differ by only a few letters. They are distinct
        /// keys, and a lookup matches only on the exact spelling.
        /// </summary>
        public static string VerweisendeLösung { get { return "VerweisendeLösung"; } }
        public static string MöglicheLösungen { get { return "MöglicheLösungen"; } }
        public static string VerwieseneLösung { get { return "VerwieseneLösung"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string VerwendeteEntitäten { get { return "VerwendeteEntitäten"; } }
    }
}
