/*
 * Builds "Namespace.Type.Method" for a method. Null gives null, and a missing declaring type
 * leaves ".Method".
 */
namespace de.ixvivia.Charis.Tools;

using System.Reflection;

public static class MethodBaseExtension
{
   public static string? Fullname(this MethodBase? methodBase)
   {
      if (methodBase == null) { return null; }

      return methodBase.DeclaringType?.FullName + "." + methodBase.Name;
   }
}
