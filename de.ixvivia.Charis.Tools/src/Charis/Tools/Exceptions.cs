/*
 * Exception types whose constructors build a user-facing message from the given details; most of
 * the messages point to a remedy.
 */
namespace de.ixvivia.Charis.Tools;

using System;
using System.Collections.Generic;

public class MissingNameForSingularException : Exception
{
   public MissingNameForSingularException(string widgetName) : base($"Widget \"{widgetName}\" has no name for singular.")
   {
   }
}

public class ProjectFileUnexpectedFormat : Exception
{
   /// <summary>
   /// The message is only the project file path as passed in.
   /// </summary>
   public ProjectFileUnexpectedFormat(string projectFile) : base(projectFile)
   {
   }
}

public class MissingCoreTablesException : Exception
{
   /// <summary>
   /// The message is the missing table names joined by ToCommaSeparatedString.
   /// </summary>
   public MissingCoreTablesException(IEnumerable<string> missingTables) : base(missingTables.ToCommaSeparatedString())
   {
   }
}

public class MissingModelTablesOrColumnsException : Exception
{
   /// <summary>
   /// Appends a remedy line after the message. The two subclasses below each pass in their own
   /// prefixed list, so their final text is the list sentence followed by this hint.
   /// </summary>
   public MissingModelTablesOrColumnsException(string message) : base($"{message}{Environment.NewLine}Please open model to automatically fix this problem.")
   {
   }
}

public class MissingModelTablesException : MissingModelTablesOrColumnsException
{
   /// <summary>
   /// missingTables is inserted as one ready-made string, with no joining done here.
   /// </summary>
   public MissingModelTablesException(string missingTables) : base($"There are missing tables in the model database: {missingTables}.")
   {
   }
}

public class MissingModelColumnsException : MissingModelTablesOrColumnsException
{
   public MissingModelColumnsException(string missingColumns) : base($"There are missing columns in the model database: {missingColumns}.")
   {
   }
}

public class MissingTypeException : Exception
{
   /// <summary>
   /// innerException is optional and is passed through to Exception, so a load failure can stay
   /// attached.
   /// </summary>
   public MissingTypeException(string typeName, Exception? innerException = null) : base($"Type named \"{typeName}\" is missing. Please, assure the according project can be built.", innerException)
   {
   }
}

public class MissingPropertyException : Exception
{
   /// <summary>
   /// obj is formatted with its ToString, so a type without an override shows its type name.
   /// </summary>
   public MissingPropertyException(object obj, string attributeName) : base($"Object \"{obj}\" has no attribute named {attributeName}. " + "Please, consider code generation.")
   {
   }
}

public class NoStartingObjectFoundException : Exception
{
   /// <summary>
   /// Takes no arguments, so every instance carries the same fixed hint.
   /// </summary>
   public NoStartingObjectFoundException() : base("Please, consider code generation and building the target solution.")
   {
   }
}

public class UnsupportedDatabaseDataTypeException : Exception
{
   public UnsupportedDatabaseDataTypeException(string message) : base(message)
   {
   }
}
