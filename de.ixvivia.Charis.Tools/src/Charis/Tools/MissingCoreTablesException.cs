/*
 * Exception whose message is only the missing table names joined by ToCommaSeparatedString.
 */
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Tools
{
    public class MissingCoreTablesException : Exception
    {
        public MissingCoreTablesException(IEnumerable<string> missingTables) : base(missingTables.ToCommaSeparatedString())
        {
        }
    }
}
