namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Ereignistyp declares no operations of its own.
  /// </summary>
  internal interface IEreignistyp
  {
  }
}
