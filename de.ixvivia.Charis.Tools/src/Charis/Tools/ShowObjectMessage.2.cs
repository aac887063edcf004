/*
 * Carries the view and object Guids that GetMessage parses from the message file.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class ShowObjectMessage
    {
        public Guid? FormViewLoid { get; set; }

        public Guid? ObjectLoid { get; set; }
    }
}
