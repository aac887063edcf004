namespace de.ixvivia.Charis.Tools;

public static class BoolExtension
{
   /// <seealso href="https://learn.microsoft.com/en-us/dotnet/csharp/programming-guide/nullable-value-types?redirectedfrom=MSDN">Using nullable value types in C#</seealso>
   public static bool ValueAsBoolean(this bool? value)
   {
      // Null yields false, the default of bool. IsTrue below behaves the same way.
      return value ?? default;
   }

   /// <seealso href="https://learn.microsoft.com/en-us/dotnet/csharp/programming-guide/nullable-value-types?redirectedfrom=MSDN">Using nullable value types in C#</seealso>
   public static bool IsTrue(this bool? value)
   {
      return value ?? default;
   }
}
