/*
 * Holds the table and column names that the SQL builders of LanguageReference use.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects
{

    #region Constants
    public abstract partial class LanguageReferenceBase
    {
        #region TableName, ColumnNames, IdentifyingAttributeName

        public static readonly string TableName = @"LanguageReference";
        /// <summary>
        /// These seven columns are what GetColumnNamesAsString turns into the select list, in this
        /// order.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language" };
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language" };
        /// <summary>
        /// Empty, so this type names no composed child objects.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[0];
        public static readonly string IdentifyingAttributeName = @"";
        #endregion TableName, ColumnNames, IdentifyingAttributeName
    }
    #endregion Constants
}
