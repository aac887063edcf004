namespace de.ixvivia.Share.Objects.Objects
{
  /// <summary>
  /// Concrete phone number type; all static lookups return instances of it.
  /// </summary>
  public class Telefonnummer : TelefonnummerBase, ITelefonnummer
  {
    // Do not make any changes in this file, these would we overwritten

    public Telefonnummer()
      : base()
    {
    } 
  }
}
