namespace de.ixvivia.Share.Objects.Objects
{
  /// <summary>
  /// Concrete category type; all static lookups return instances of it.
  /// </summary>
  public class Verwendungskategorie : VerwendungskategorieBase, IVerwendungskategorie
  {
    // Do not make any changes in this file, these would we overwritten

    public Verwendungskategorie()
      : base()
    {
    } 
  }
}
