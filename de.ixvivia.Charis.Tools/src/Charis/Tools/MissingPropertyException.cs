/*
 * Exception whose message shows the object through its ToString and the missing attribute name,
 * followed by a hint.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class MissingPropertyException : Exception
    {
        public MissingPropertyException(object obj, string attributeName) : base(
            $"Object \"{obj}\" has no attribute named {attributeName}. " +
            "Please, consider code generation.")
        {
        }
    }
}
