namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Dokument declares no operations of its own.
  /// </summary>
  internal interface IDokument
  {
  }
}
