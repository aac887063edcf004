/*
 * An exception whose message says the named property has no setter, and which keeps the causing
 * exception as its inner exception.
 */
using System;

namespace de.ixvivia.Charis.Objects
{
    public class NoSetterException : Exception
    {
        public NoSetterException(string propertyName, Exception innerException) : base($"{propertyName} has no setter", innerException)
        {
        }
    }
}
