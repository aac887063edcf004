/*
 * Same as the id pair but for Guid references; a null side prints as empty text.
 */
namespace de.ixvivia.Charis.Objects.Values;

public class ReferenceLoidPair
{
   public Guid? PreviousValue
   {
      get;
      set;
   }

   public Guid? NewValue
   {
      get;
      set;
   }

   public override string ToString()
   {
      return $"{PreviousValue} -> {NewValue}";
   }
}
