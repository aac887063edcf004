/*
 * Supplies constant attribute name strings equal to their property names. Entität and
 * MöglicheEntitäten are separate strings, and inside this class the property Entität hides the
 * attribute class Entität.
 */
namespace de.ixvivia.SolutionManager.Objects.Names.Attributes
{
    public static class Entitätenverweis
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string Lösungsverweis => "Lösungsverweis";
        public static string Anzeige => "Anzeige";
        public static string Entität => "Entität";
        public static string MöglicheEntitäten => "MöglicheEntitäten";
    }
}
