/*
 * Renders a pattern test of one text against one or more columns, where any column may match. A
 * null or empty text, or a null or empty column list, gives null.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper;

public class LikeCondition : SqlCondition
{
   public IList<LikeColumn> Columns { get; set; }
   public string Value { get; set; }

   public override string ToString()
   {
      if (string.IsNullOrEmpty(Value))
         return
            null;

      if (Columns != null && Columns.Any())
      {
         // Several columns are joined with " or " without outer parentheses, unlike
         // EqualCondition.
         if (Columns.Count != 1)
            return Columns.Select(x => x.ToString(Value))
                          .ToSeparatedString(" or ") ?? "";
         else
            return Columns[0].ToString(Value) ?? "";
      }

      return
         null;
   }

   public LikeCondition( string columnName, string value )
      : this(new LikeColumn(columnName), value)
   {
   }
   public LikeCondition( LikeColumn column, string value )
      : this(new[] { column }, value)
   {
   }
   /// <summary>
   /// A null name list leaves Columns null, so ToString returns null.
   /// </summary>
   public LikeCondition( IEnumerable<string> columnNames, string value )
      : this(columnNames?.Select(x => new LikeColumn(x))
                         .ToList(), value)
   {
   }
   public LikeCondition( IList<LikeColumn> columns, string value )
   {
      this.Columns = columns;
      this.Value   = value;
   }
}
