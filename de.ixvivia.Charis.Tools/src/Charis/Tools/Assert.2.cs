/*
 * Guard checks that throw a plain Exception with the caller's message for a null or empty string
 * or a null object.
 */
namespace de.ixvivia.Charis.Tools;

using System;

public static class Assert
{
   public static void IsNotNullOrEmpty(string? s, string message)
   {
      if (string.IsNullOrEmpty(s)) { throw new Exception(message); }
   }

   public static void IsNotNull(object? obj, string message)
   {
      if (obj == null) { throw new Exception(message); }
   }
}
