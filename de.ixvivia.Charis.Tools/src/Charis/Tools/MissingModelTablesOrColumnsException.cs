/*
 * A base exception and two subclasses for tables or columns absent from the model database. Each
 * subclass wraps the given names in a sentence, and the base appends a fixed hint on a new line.
 * Catching the base type handles both cases.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class MissingModelTablesOrColumnsException : Exception
    {
        public MissingModelTablesOrColumnsException(string message) : base(message + Environment.NewLine +
                                                                           "Please open model to automatically fix this problem."
        )
        {
        }
    }

    public class MissingModelTablesException : MissingModelTablesOrColumnsException
    {
        public MissingModelTablesException(string missingTables) : base(
            $"There are missing tables in the model database: {missingTables}.")
        {
        }
    }

    public class MissingModelColumnsException : MissingModelTablesOrColumnsException
    {
        public MissingModelColumnsException(string missingColumns) : base(
            $"There are missing columns in the model database: {missingColumns}.")
        {
        }
    }
}
