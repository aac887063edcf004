/*
 * Joins the text of its child conditions with " and ". Children whose text is null or empty are
 * dropped first, a single remaining child is returned as is, and no remaining child gives null.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper;

public class AndConditions : SqlCondition
{
   public IList<SqlCondition> Conditions { get; set; }

   public override string ToString()
   {
      var conditions = Conditions?.Where(x => !string.IsNullOrEmpty(x?.ToString()))
                                  .ToList();

      if (conditions != null && conditions.Any())
      {
         // Example: texts "a=1", "" and "b=2" leave two parts, which are joined with " and ".
         if (conditions.Count > 1)
            return conditions.Select(x => x.ToString())
                             .Format("(", ")")
                             .ToSeparatedString(" and ") ?? "";
         else
            return conditions[0]?.ToString();
      }

      return null;
   }

   public AndConditions( IList<SqlCondition> conditions )
   {
      Conditions = conditions;
   }
}
