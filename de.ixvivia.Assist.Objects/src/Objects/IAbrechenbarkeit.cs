namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Abrechenbarkeit declares no operations of its own.
  /// </summary>
  internal interface IAbrechenbarkeit
  {
  }
}
