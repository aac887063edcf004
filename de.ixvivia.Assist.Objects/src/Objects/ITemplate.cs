namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Template declares no operations of its own.
  /// </summary>
  internal interface ITemplate
  {
  }
}
