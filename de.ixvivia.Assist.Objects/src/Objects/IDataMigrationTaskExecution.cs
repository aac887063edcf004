namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// DataMigrationTaskExecution declares no operations of its own.
  /// </summary>
  internal interface IDataMigrationTaskExecution
  {
  }
}
