/*
 * Exception with a fixed hint as its message and no details about what was searched.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class NoStartingObjectFoundException : Exception
    {
        public NoStartingObjectFoundException() : base("Please, consider code generation and building the target solution.")
        {
        }
    }
}
