/*
 * Declares the data migration task execution object with no members beyond its generated base.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class DataMigrationTaskExecution : DataMigrationTaskExecutionBase, IDataMigrationTaskExecution
{
}
