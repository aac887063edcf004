namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Ereignisanhang declares no operations of its own.
  /// </summary>
  internal interface IEreignisanhang
  {
  }
}
