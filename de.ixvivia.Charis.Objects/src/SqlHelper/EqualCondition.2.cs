/*
 * Renders an equality test of one value against one or more columns, where any column may match. A
 * null value, a null column list or an empty column list gives null.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper;

public class EqualCondition : SqlCondition
{
   public IList<EqualColumn> Columns { get; set; }
   public object Value { get; set; }

   public override string ToString()
   {
      if (Value == null)
         return null;
      
      if (Columns != null && Columns.Any())
      {
         // Example: columns A and B with value 5 give "(" + A's test + " or " + B's test + ")"; a
         // single column is left unwrapped.
         if (Columns.Count != 1)
            return "(" + Columns.Select(x => x.ToString(Value))
                                .ToSeparatedString(" or ") + ")";
         else
            return Columns[0].ToString(Value) ?? "";
      }

      return
         null;
   }

   public EqualCondition( EqualColumn column, object value )
      : this(new[] { column }, value)
   {
   }

   public EqualCondition( IList<EqualColumn> columns, object value )
   {
      this.Columns = columns;
      this.Value   = value;
   }
}
