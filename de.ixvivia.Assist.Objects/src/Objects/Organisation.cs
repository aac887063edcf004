namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// Organisation
  /// </summary>
  public class Organisation : OrganisationBase, IOrganisation {
  }
}
