/*
 * Fixes Descending to false, so a column "Name" without a table renders as "Name asc"; the table
 * name is optional.
 */
using System;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class OrderByColumnAscending : OrderByColumn
  {
    public OrderByColumnAscending(String columnName) : base(columnName, false)
    {
    }
    public OrderByColumnAscending(String columnName, String tableName) : base(columnName, false, tableName)
    {
    }
  }
}
