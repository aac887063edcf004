namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// DataMigrationTask has no change hooks, value methods or commands of its own.
/// </summary>
internal interface IDataMigrationTask {
}
