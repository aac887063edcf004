namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// LanguageReference
  /// </summary>
  public class LanguageReference : LanguageReferenceBase, ILanguageReference {
  }
}
