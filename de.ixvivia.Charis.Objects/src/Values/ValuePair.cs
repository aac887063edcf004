/*
 * Holds the old and new plain value of the last change, printed through ToLoggingString as "old ->
 * new".
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values;

public class ValuePair
{
   public object PreviousValue
   {
      get;
      set;
   }

   public object NewValue
   {
      get;
      set;
   }

   public override string ToString()
   {
      return $"{PreviousValue?.ToLoggingString()} -> {NewValue?.ToLoggingString()}";
   }
}
