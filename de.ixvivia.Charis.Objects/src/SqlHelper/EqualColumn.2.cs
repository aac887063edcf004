/*
 * Builds an equality test for one column from a typed value, taking the comparison text from
 * Database.ToSqlEqualCondition and putting the table prefix in front. The object overload picks a
 * typed overload by runtime type, and each typed overload turns null into null, so a missing value
 * yields no condition.
 */
namespace de.ixvivia.Charis.Objects.SqlHelper;

public class EqualColumn : Column
{
   /// <summary>
   /// Ends with a dot so it can be glued to the column name; a blank table gives null, which adds
   /// nothing when concatenated.
   /// </summary>
   public string Prefix => string.IsNullOrWhiteSpace(TableName)
                              ? null
                              : TableName + ".";

   /// <summary>
   /// Types other than the six handled, such as long or double, give null rather than an exception.
   /// </summary>
   public string ToString( object value )
   {
      switch (value)
      {
         case string s:             return ToString(s);
         case bool b:               return ToString(b);
         case int i:                return ToString(i);
         case decimal d:            return ToString(d);
         case DateTime dateTime:    return ToString(dateTime);
         case Guid guid:            return ToString(guid);
         default:                   return null;
      }
   }

   public string ToString( string value )
   {
      return
         value == null
            ? null
            : Prefix + Database.ToSqlEqualCondition(ColumnName, value);
   }

   public string ToString( bool? value )
   {
      return
         value == null
            ? null
            : Prefix + Database.ToSqlEqualCondition(ColumnName, value);
   }

   public string ToString( int? value )
   {
      return
         value == null
            ? null
            : Prefix + Database.ToSqlEqualCondition(ColumnName, value);
   }

   public string ToString( decimal? value )
   {
      return
         value == null
            ? null
            : Prefix + Database.ToSqlEqualCondition(ColumnName, value);
   }

   public string ToString( DateTime? value )
   {
      return
         value == null
            ? null
            : Prefix + Database.ToSqlEqualCondition(ColumnName, value);
   }

   public string ToString( Guid? value )
   {
      return
         value == null
            ? null
            : Prefix + Database.ToSqlEqualCondition(ColumnName, value);
   }

   /// <summary>
   /// Always uses table "x", so every non-null output starts with "x.".
   /// </summary>
   public EqualColumn( string columnName ) : base(columnName, "x") { }

}
