/*
 * Declares a concrete class with no members of its own, relying entirely on its base class.
 */
using System.Data.Common;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class DataMigrationTaskExecution: DataMigrationTaskExecutionBase, IDataMigrationTaskExecution {}
