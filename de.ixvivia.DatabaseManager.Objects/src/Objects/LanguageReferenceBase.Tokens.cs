/*
 * Supplies the display name of the entity and the SQL column list built from ColumnNames.
 */
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    #region Tokens

    public abstract partial class LanguageReferenceBase
    {
        public override string EntityName => $@"Sprachenverweis (Core)";

        public static new string GetColumnNamesAsString(string prefix)
        {
            // With prefix x this gives x.[Id], x.[Loid] and so on for all seven columns, joined by
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }
    }
    #endregion Tokens
}
