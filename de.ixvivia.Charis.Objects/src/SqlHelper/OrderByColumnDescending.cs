/*
 * Fixes Descending to true, so a column "Name" without a table renders as "Name desc"; the table
 * name is optional.
 */
using System;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class OrderByColumnDescending : OrderByColumn
  {
    public OrderByColumnDescending(String columnName) : base(columnName, true)
    {
    }
    public OrderByColumnDescending(String columnName, String tableName) : base(columnName, true, tableName)
    {
    }
  }
}
