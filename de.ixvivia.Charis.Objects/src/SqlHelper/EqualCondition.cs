/*
 * Builds an equality condition for one value against one or more EqualColumns. With several
 * columns, each column's test is joined with " or " inside parentheses, so the value may match any
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class EqualCondition : SqlCondition
  {
    public IList<EqualColumn> Columns { get; set; }
    public Object Value { get; set; }

    public override string ToString()
    {
      if (Value == null)
      {
        return null;
      }

      // A null Value, or a null or empty column list, yields null. With one column, a null
      // rendering, for example from an unsupported value type, becomes "".
      return Columns?.Any() == true ? Columns?.Count == 1 ? Columns?[0]?.ToString(Value) ?? "" : "(" + Columns?.Select(x => x.ToString(Value))?.ToSeparatedString(" or ") + ")" : null;
    }

    public EqualCondition(EqualColumn column, Object value) : this(new EqualColumn[] { column }, value)
    {
    }

    public EqualCondition(IList<EqualColumn> columns, Object value)
    {
      Columns = columns;
      Value = value;
    }
  }
}
