namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// Organisation declares no operations of its own.
  /// </summary>
  internal interface IOrganisation
  {
  }
}
