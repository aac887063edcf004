/*
 * Renders a column for an order by list, appending " desc" or " asc"; e.g. "Name" with table "t"
 * descending gives "t.[Name] desc", and ascending with no table gives "Name asc".
 */
namespace de.ixvivia.Charis.Objects.SqlHelper;

public class OrderByColumn : Column
{
   public bool Descending { get; set; }

   public override string ToString()
   {
      return Descending
                ? base.ToString() + " desc"
                : base.ToString() + " asc";
   }

   public OrderByColumn( string columnName ) : this(columnName, false) { }

   public OrderByColumn( string columnName, bool descending )
      : this(columnName, descending, null)
   {
   }

   public OrderByColumn( string columnName, bool descending, string tableName ) : base(columnName, tableName)
   {
      Descending = descending;
   }
}
