/*
 * Exception that passes the given message through unchanged, without an inner exception.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class UnsupportedDatabaseDataTypeException : Exception
    {
        public UnsupportedDatabaseDataTypeException(string message) : base(message)
        {
        }
    }
}
