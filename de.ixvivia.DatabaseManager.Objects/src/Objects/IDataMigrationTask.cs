namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// DataMigrationTask has no change hooks, value methods or commands of its own.
/// </summary>
interface IDataMigrationTask
{
}
