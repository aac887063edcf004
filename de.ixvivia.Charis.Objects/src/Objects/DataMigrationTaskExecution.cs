/*
 * Adds no members of its own beyond its base class and interface.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
  public class DataMigrationTaskExecution : DataMigrationTaskExecutionBase, IDataMigrationTaskExecution
  {
  }
}
