namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// User declares no operations of its own.
  /// </summary>
  internal interface IUser
  {
  }
}
