/*
 * Defines a mutable pair of public string fields, and an exception that carries a settable Url
 * string.
 */
using System;

namespace de.ixvivia.Charis.Interfaces
{
    public class StringPair
    {
        public string Value1;
        public string Value2;

        public StringPair(string value1, string value2)
        {
            Value1 = value1;
            Value2 = value2;
        }
    }

    public class RedirectException : Exception
    {
        public string Url { get; set; }

        /// <summary>
        /// Passes no message to the base Exception.
        /// </summary>
        public RedirectException(string url)
        {
            Url = url;
        }
    }
}
