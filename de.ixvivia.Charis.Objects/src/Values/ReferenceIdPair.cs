/*
 * Holds the previous and new referenced id of the last change, shown as "old -> new".
 */
namespace de.ixvivia.Charis.Objects.Values;

public class ReferenceIdPair
{
   public int? PreviousValue
   {
      get;
      set;
   }

   public int? NewValue
   {
      get;
      set;
   }

   public override string ToString()
   {
      return $"{PreviousValue} -> {NewValue}";
   }
}
