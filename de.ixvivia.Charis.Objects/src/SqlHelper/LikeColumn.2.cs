/*
 * Renders a pattern test on one column, choosing the Database helper from Mode and passing the
 * column's rendered name, so a table name adds a table.[column] prefix.
 */
namespace de.ixvivia.Charis.Objects.SqlHelper;

public class LikeColumn : Column
{
   public LikeMode Mode { get; set; }
   public string ToString( string value )
   {
      switch (Mode)
      {
         case LikeMode.Like:
            return Database.ToSqlLikeCondition(ToString(), value);

         case LikeMode.StartsWith:
            return Database.ToSqlStartsWithCondition(ToString(), value);

         case LikeMode.EndsWith:
            return Database.ToSqlEndsWithCondition(ToString(), value);
         // Includes also catches any Mode value not listed above.
         case LikeMode.Includes:
         default:
            return Database.ToSqlIncludesCondition(ToString(), value);

      }
   }

   /// <summary>
   /// Unlike Column(string), this leaves the table null, so the bare column name is used.
   /// </summary>
   public LikeColumn( string columnName )
      : this(columnName, LikeMode.Includes)
   {
   }
   public LikeColumn( string columnName, LikeMode mode )
      : this(columnName, mode, null)
   {
   }
   public LikeColumn( string columnName, LikeMode mode, string tableName ) : base(columnName, tableName)
   {
      Mode = mode;
   }
}
