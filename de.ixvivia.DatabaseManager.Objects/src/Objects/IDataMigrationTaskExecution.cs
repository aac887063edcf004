namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// DataMigrationTaskExecution has no change hooks, value methods or commands of its own.
/// </summary>
interface IDataMigrationTaskExecution
{
}
