namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// FilterkriteriumFürEMails
  /// </summary>
  public class FilterkriteriumFürEMails : FilterkriteriumFürEMailsBase, IFilterkriteriumFürEMails {
  }
}
