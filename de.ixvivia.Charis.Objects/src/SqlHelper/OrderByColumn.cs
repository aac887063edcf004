/*
 * Renders an ORDER BY entry: the column reference from Column.ToString followed by " asc" or "
 * desc", according to Descending.
 */
using System;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class OrderByColumn : Column
  {
    public Boolean Descending { get; set; }

    /// <summary>
    /// No table name is set, so the bare column name is used, for example "Name asc".
    /// </summary>
    public OrderByColumn(String columnName) : this(columnName, false, null)
    {
    }
    public OrderByColumn(String columnName, Boolean descending) : this(columnName, descending, null)
    {
    }
    public OrderByColumn(String columnName, Boolean descending, String tableName) : base(columnName, tableName)
    {
      Descending = descending;
    }

    public override string ToString()
    {
      var column = base.ToString();

      if (Descending == false)
      {
        // Example: column "Name" in table "t" with Descending false gives "t.[Name] asc".
        column += " asc";
      }
      else
      {
        column += " desc";
      }

      return column;
    }
  }
}
