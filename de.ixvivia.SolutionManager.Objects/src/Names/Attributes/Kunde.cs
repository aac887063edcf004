/*
 * Provides constant attribute name strings identical to their property names.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Kunde
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Anzeige => "Anzeige";
        public static string Debitor => "Debitor";
        public static string Name => "Name";
        public static string Namensraum => "Namensraum";
        /// <summary>
        /// NameBearbeitbar is its own string, separate from Name; matching on a prefix of Name
        /// would also catch it.
        /// </summary>
        public static string NameBearbeitbar => "NameBearbeitbar";
        public static string Organisation => "Organisation";
    }
}
