/*
 * Joins the text of its child conditions with " or ". Children with null or empty text are
 * skipped, a single survivor is returned unchanged and no survivor gives null.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.SqlHelper;

public class OrConditions : SqlCondition
{
   public IList<SqlCondition> Conditions { get; set; }

   public override string ToString()
   {
      var conditions = Conditions?.Where(x => !string.IsNullOrEmpty(x?.ToString()))
                                  .ToList();

      if (conditions != null && conditions.Any())
      {
         // Example: "a=1" and "b=2" become two parts joined by " or "; with only "a=1" left, it is
         // returned alone.
         if (conditions.Count > 1)
            return conditions.Select(x => x.ToString())
                             .Format("(", ")")
                             .ToSeparatedString(" or ") ?? "";
         else
            return conditions[0]?.ToString();            
      }
      return null;
   }
   public OrConditions( IList<SqlCondition> conditions )
   {
      Conditions = conditions;
   }
}
