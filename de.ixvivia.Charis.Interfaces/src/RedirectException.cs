/*
 * Exception that carries a target Url string, set by the constructor and writable afterwards.
 */
using System;

namespace de.ixvivia.Charis.Interfaces
{
    public class RedirectException : Exception
    {
        public string Url { get; set; }

        public RedirectException(string url)
        {
            Url = url;
        }
    }
}
