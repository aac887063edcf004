namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Privilege declares no operations of its own.
  /// </summary>
  internal interface IPrivilege
  {
  }
}
