/*
 * Names a table column for SQL text: with a table name it renders as table.[column], without one
 * as the bare column name.
 */
namespace de.ixvivia.Charis.Objects.SqlHelper;

public class Column
{
   public string ColumnName
   {
      get;
      set;
   }
   public string TableName
   {
      get;
      set;
   }

   public override string ToString()
   {
      return string.IsNullOrEmpty(TableName)
                ? ColumnName
                : $"{TableName}.[{ColumnName}]";
   }
   /// <summary>
   /// Defaults the table name to "x", so new Column("Id") renders as x.[Id].
   /// </summary>
   public Column( string columnName )
      : this(columnName, "x")
   {
   }

   public Column( string columnName, string tableName )
   {
      this.ColumnName = columnName;
      this.TableName  = tableName;
   }
}
