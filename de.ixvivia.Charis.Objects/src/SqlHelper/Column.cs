using System;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class Column
  {
    public String ColumnName { get; set; }
    public String TableName { get; set; }

    /// <summary>
    /// Returns the column reference, qualified by the table name if one is set.
    /// </summary>
    /// <returns>SQL reference to the column</returns>
    public override string ToString()
    {
      // ("Name", "x") renders x.[Name]. Without a table the bare name is returned, unbracketed.
      return !String.IsNullOrEmpty(TableName) ? TableName + ".[" + ColumnName + "]" : ColumnName;
    }

    /// <summary>
    /// The single-argument form qualifies the column with table alias "x".
    /// </summary>
    public Column(String columnName) : this(columnName, "x")
    {
    }
    public Column(String columnName, String tableName)
    {
      ColumnName = columnName;
      TableName = tableName;
    }
  }
}
