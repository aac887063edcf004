/*
 * Builds a pattern-match condition for one search value over one or more LikeColumns, joining the
 * per-column tests with " or ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class LikeCondition : SqlCondition
  {
    public IList<LikeColumn> Columns { get; set; }
    public String Value { get; set; }

    public LikeCondition(String columnName, String value) : this(new LikeColumn(columnName), value)
    {
    }
    public LikeCondition(LikeColumn column, String value) : this(new LikeColumn[] { column }, value)
    {
    }
    /// <summary>
    /// A null name list produces a null column list, which ToString treats like an empty one and
    /// renders as null.
    /// </summary>
    public LikeCondition(IEnumerable<String> columnNames, String value) : this(columnNames?.Select(x => new LikeColumn(x)).ToList(), value)
    {
    }
    public LikeCondition(IList<LikeColumn> columns, String value)
    {
      Columns = columns;
      Value = value;
    }

    public override string ToString()
    {
      // A null or empty search value yields no condition at all, rather than a test against an
      // empty pattern.
      if (String.IsNullOrEmpty(Value))
      {
        return null;
      }

      // Unlike EqualCondition, the multi-column result carries no surrounding parentheses of its
      // own. With exactly one column, a null rendering becomes "".
      return Columns?.Any() == true ? Columns?.Count!=1 ? Columns?.Select(x=> x.ToString(Value)).ToSeparatedString(" or ") ?? "" : Columns?[0].ToString(Value) ?? "" : null;
    }
  }
}
