/*
 * Declares an exception that carries only a caller-supplied message, passed straight to the base
 * Exception.
 */
using Microsoft.Win32;
using System;

namespace de.ixvivia.Charis.Tools
{
    public class XsltCompilerException : Exception
    {
        public XsltCompilerException(string message)
            : base(message)
        { }
    }
}
