/*
 * Exception for a type name that cannot be resolved, optionally keeping the underlying error as
 * its inner exception.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class MissingTypeException : Exception
    {
        public MissingTypeException(string typeName, Exception innerException = null) : base(
            $"Type named \"{typeName}\" is missing. Please, assure the according project can be built.", innerException)
        {
        }
    }
}
