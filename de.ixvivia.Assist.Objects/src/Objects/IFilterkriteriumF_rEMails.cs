namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// FilterkriteriumFürEMails declares no operations of its own.
  /// </summary>
  internal interface IFilterkriteriumFürEMails
  {
  }
}
