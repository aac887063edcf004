namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// UserPrivilege declares no operations of its own.
  /// </summary>
  internal interface IUserPrivilege
  {
  }
}
