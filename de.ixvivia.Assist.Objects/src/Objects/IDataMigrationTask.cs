namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// DataMigrationTask declares no operations of its own.
  /// </summary>
  internal interface IDataMigrationTask
  {
  }
}
