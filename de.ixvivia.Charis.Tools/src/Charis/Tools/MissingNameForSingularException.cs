/*
 * Exception whose message names, in quotes, the widget that lacks a singular name.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class MissingNameForSingularException : Exception
    {
        public MissingNameForSingularException(string widgetName) :
            base($"Widget \"{widgetName}\" has no name for singular.")
        {
        }
    }
}
