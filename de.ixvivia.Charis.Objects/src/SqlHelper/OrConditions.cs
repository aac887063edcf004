/*
 * Combines child conditions with SQL "or": children that render as null or empty text are skipped,
 * a single survivor is returned unchanged, and none left yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public class OrConditions : SqlCondition
  {
    public IList<SqlCondition> Conditions { get; set; }

    public override string ToString()
    {
      var conditions = Conditions?.Where(x => !String.IsNullOrEmpty(x?.ToString()))?.ToList();

      // With two or more survivors, each rendering goes through Format("(", ")") and the results
      // are joined by " or "; each child's ToString runs once in the filter and again here.
      return conditions?.Any() == true ? conditions.Count != 1 ? conditions.Select(x => x.ToString()).Format("(", ")").ToSeparatedString(" or ") ?? "" : conditions[0]?.ToString() : null;
    }

    public OrConditions(IList<SqlCondition> conditions)
    {
      Conditions = conditions;
    }
  }
}
