/*
 * Renders a pattern-match test for a column, choosing one of four Database helpers by Mode. The
 * column reference they receive comes from Column.ToString, so a table name gives "Table.[Column]"
 * and no table name gives the bare name.
 */
using System;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class LikeColumn : Column
  {
    public LikeMode Mode { get; set; }

    /// <summary>
    /// Defaults to Includes and, through the three-argument constructor, to a null table name, so
    /// unlike Column(string) no "x" alias is applied.
    /// </summary>
    public LikeColumn(String columnName) : this(columnName, LikeMode.Includes)
    {
    }
    public LikeColumn(String columnName, LikeMode mode) : this(columnName, mode, null)
    {
    }
    public LikeColumn(String columnName, LikeMode mode, String tableName) : base(columnName, tableName)
    {
      Mode = mode;
    }

    public String ToString(String value)
    {
      switch (Mode)
      {
        case LikeMode.Like:
          return Database.ToSqlLikeCondition(base.ToString(), value);
        case LikeMode.StartsWith:
          return Database.ToSqlStartsWithCondition(base.ToString(), value);
        case LikeMode.EndsWith:
          return Database.ToSqlEndsWithCondition(base.ToString(), value);
        case LikeMode.Includes:
        // Includes, and any Mode value outside the three cases above, uses the includes helper.
        default:
          return Database.ToSqlIncludesCondition(base.ToString(), value);
      }
    }
  }
}
