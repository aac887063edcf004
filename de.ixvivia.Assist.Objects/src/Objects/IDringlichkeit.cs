namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Dringlichkeit declares no operations of its own.
  /// </summary>
  internal interface IDringlichkeit
  {
  }
}
